/*
 * Runs a lane match. Update counts down a three-second start, sending startUp whenever the
 * whole-second value changes. When the count ends it sends startUp2 and the camera's play, and
 * after that IA spawns opposing units into free lanes. OnGUI sends moveAway to moto from two
 * buttons or the arrow keys. It draws the score and clock from the marker object "points", and the
 * countdown digits or a full-screen go image. living and living2 count units per lane through live
 * and defunt.
 */
using UnityEngine;
using System.Collections;
using System;
[Serializable]
public class minigame1 : MonoBehaviour
{
		public bool j1=true;
		public bool j2=true;
	
		public gameStatics data;
		bool moved=false;
		
		
		bool moveu=false;
		int actualid=0;
		
		bool moved2=false;
		
		
		bool moveu2=false;
		int actualid2=0;
		public suelo coords;
		float voffset=0.54f;
	    public Texture2D[] tex;
    public Texture2D cancel;
	float max=5;
		float[] ej1=new float[5];

		float[] ej2=new float[5];
		public Transform[]bars;
		
		public Transform[]bars2;
		int touch1;
		int touch2;
		public Transform[] markers;
		public int[] living;
		public int[] living2;
		
	public Texture2D  osc;
	public Texture2D  blocked;
	public Texture2D  sudden;
	public Texture2D go;
	
	public GameObject[] discr;
	
	public laneblocker[] blocks;
	public laneblocker[] blocks2;
	
	bool bl1=false;
	bool bl2=false;
	
	public Texture2D[] nums;
	
	
	public progbar prog3;
	public progbar prog4;
	
	float j1t;
	float j1tm=0.1f;
	
	float j2t;
	float j2tm=0.1f;
	bool started=false;
	
	public GameObject moto;
	
	public Texture2D button;
	
	public GameObject[] props;
	
	int last_prepare=5;
	float f;
	
	public Color c1;
	public Color c2;
	public Color c3;
	public Color c4;
	
	public Color c0;
	public Color c02;
	
	
	float prepare=3f;
	
	float go_temp;
	
	bool primIA1=true;
	bool primIA2=true;
	
	
	int indIA1;
	float chIA1;
	
	int indIA2;
	float chIA2;
	
	float dizzy1=0;
	float dizzy2=0;
	
	float reveal1=0;
	float reveal2=0;
	
	float IADizzyMinTime;
	float IADizzyMaxTime;
	public int points;
		public float nexTime;
		public float[] times;
		public int way=2;
	public virtual void Start()
	{
		j1=statics.j1;
		j2=statics.j2;
		data=((gameStatics)this.gameObject.GetComponent(typeof(gameStatics)));
		// The lane count follows the number of bar transforms.
		statics.lanes=bars.Length;
	}
	
		public virtual void Update()
		{
			bool flag=true;
		
			
			// Each of the five ej1 timers grows by frame time until it reaches max (5), and may
			// pass it by up to one frame.
			for(int i=0;i<5;i++)
			{
				if(ej1[i]<max)
				{
					ej1[i]+=Time.deltaTime;
				}
			}
			// The times are read each frame from the selected unit of each army, so actualid and
			// actualid2 must stay valid indices into ejercito1 and ejercito2.
			j1tm=((general)data.ejercito1[actualid].GetComponent(typeof(general))).time;
			j2tm=((general)data.ejercito2[actualid2].GetComponent(typeof(general))).time;
			
			if(started)
				IA();
			
			if(prepare>0)
			{
				prepare-=Time.deltaTime;
				
				// The cast truncates toward zero, so startUp is sent as the count drops through 2,
				// 1 and 0. Slightly negative values also give 0 and send nothing more.
				int sprepare=(int)prepare;
				
				
				if(sprepare!=last_prepare)
					this.gameObject.SendMessage("startUp");
				
				last_prepare=sprepare;
				
				
				// This fires once, when the count crosses zero. started is set later in OnGUI,
				// which lets IA run in following Updates.
				if(prepare<=0)
				{
					this.gameObject.SendMessage("startUp2");
					Camera.main.SendMessage("play");
				}
			}
			if(go_temp>0)
				go_temp-=Time.deltaTime;
		}
		public virtual void OnGUI()
		{
			float size;
			
			if(!statics.j1||!statics.j2)
				size=Screen.width/9;
			else
				size=Screen.width/11;
			
			
			
			Rect rect,rect2;
			
			int i=0;
			
			// Arrow keys act only on the Repaint event, so a press seen by several OnGUI events in
			// one frame triggers once. The up branch is checked first.
			if(GUI.Button(new Rect(0,Screen.height/5,Screen.height/5,Screen.height/5),"up")||(Input.GetKeyDown("up")&&Event.current.type==EventType.Repaint))
			{
				moto.SendMessage("moveAway",0);
			}
			else if(GUI.Button(new Rect(Screen.width-Screen.height/5,Screen.height/5,Screen.height/5,Screen.height/5),button)||(Input.GetKeyDown("down")&&Event.current.type==EventType.Repaint))
			{
				moto.SendMessage("moveAway",1);
			}
			
			
			// The score and clock are drawn before the countdown and go images, so those images
			// lie on top.
			mark();
			time();
			
			float f;
			
			Color col;
			
			
			float distance;
			
			if(!statics.j1||!statics.j2)
				distance=Screen.width*0.025f;
			else
				distance=Screen.width*0.006f;
			
			
			
			float left=(Screen.width-(size*5+distance*4))/2;
			
			if(!started)
			{
				// started flips on the first GUI pass after the countdown ends, and go then shows
				// for half a second, counted down by Update.
				if(prepare<=0)
				{
					started=true;
					go_temp=0.5f;
				}
				
				Texture2D temp=null;
				
				int actual=(int)prepare;
				
				
				// The digit is the truncated countdown plus one: 2.4 s shows nums[3], and a
				// slightly negative count still shows nums[1].
				GUI.DrawTexture(new Rect(Screen.width/4,Screen.height/4,Screen.width/2,Screen.height/2),nums[actual+1],ScaleMode.ScaleToFit);
			}
			
			if(go_temp>0)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),go,ScaleMode.ScaleToFit);

		}
	
		/// <summary>
		/// A positive input maps to the odd i with i &lt;= a &lt; i+2: 4.2 gives 3. Negative input
		/// steps by two from -2: -0.5 gives -2 and -2.5 gives -4. Zero gives 0. An unmatched value,
		/// such as 0.5, leaves the loop and returns the final i, 1001 for positives and -1000 for
		/// negatives.
		/// </summary>
		public virtual  int clumpo( float a)
		{
			int ret=1;
		
			if(a<0)
				ret=-1;
			
			if(a==0)
				return 0;
		
		
			int i=1;
			float b=1;
		
			if(ret==-1)
				i=-2;
		
		
			while(i<1000 && i>-1000)
			{
				if(ret==1 && a>=b && a<b+2)
						return i;
				if(ret==-1 && a<=b && a>b-2)
						return i;
			
				i+=2*ret;
				b+=2*ret;
			}
		
			return i;	
		}
	
		public virtual  void   maker(int lane)
		{
			
			int i=UnityEngine.Random.Range(0,props.Length);
			
			GameObject unit=null;

			// The offset is (half width minus collider center) times x scale, so in unrotated x
			// the collider's left edge sits on markers[4]. Size 2, center 0.2 and scale 1.5 give
			// 1.2.
			float center=((BoxCollider)props[i].collider).size.x/2f;
			
			center-=((BoxCollider)props[i].collider).center.x;
			
			center*=props[i].transform.localScale.x;

			// The unit takes the lane's z from bars2 and is lifted by voffset. It is marked invert
			// before activate receives the prefab index and lane.
			unit=(GameObject) Instantiate(props[i],new Vector3(markers[4].position.x+center,markers[4].position.y+voffset,bars2[lane].transform.position.z),this.transform.rotation);
		
		
			((general)(unit.GetComponent(typeof(general)))).invert=true;
		
			((general)(unit.GetComponent(typeof(general)))).activate(i,lane);
	
		}
	
		public virtual  void   levelizeIA()
		{
			int l=statics.level;
			
		
			// The window shrinks as level grows: level 0 gives 2 to 7.5 s, and level 2 gives 1 to
			// 3.75 s.
			IADizzyMinTime=4f/(statics.level+2);
			IADizzyMaxTime=15f/(statics.level+2);
	
		}

	
		public virtual void IA()
		{
			int r=0;
			
		
			
		
		
		
			// Lane cooldowns drain and are clamped at zero. times needs an entry for every bar,
			// because the spawn scan indexes it by lane.
			for( int i=0;i<times.Length;i++)
			{
			
				times[i]-=Time.deltaTime;
				if(times[i]<0)
					times[i]=0;
			}
		
		
			nexTime-=Time.deltaTime;
		
		
			// Once a second a unit spawns in a random lane whose cooldown is zero, excluding lane
			// way, so at least one other lane must be free each time.
			if(nexTime<=0)
			{
				ArrayList possible=new ArrayList();
			
				int m=0;
			
				for(int i=0;i<bars.Length;i++)
				{
					if(times[i]<=0&&i!=way)
						possible.Add(i);
				}
			
				maker((int)possible[UnityEngine.Random.Range(0,possible.Count)]);
				nexTime=1f;
			}
		
			
			
			bool picked=false;
			
			levelizeIA();
			
			// While dizzy2 is zero only j2t advances. Otherwise dizzy2 counts down to a floor of
			// zero, and a pending reveal2 draws a new unit id for the second army.
			if(dizzy2==0)
			
			j2t+=Time.deltaTime;
			
			else
			{
				dizzy2-=Time.deltaTime;
			
			
				if(reveal2!=0)
					reveal2-=Time.deltaTime;
			
				if(dizzy2<=0)
						dizzy2=0;
			
				if(reveal2!=0)
				{
		
				picked=false;
		
				while(!picked)
				{
					// A draw is accepted when a uniform value is at least 1/time, so longer-time
					// units win more often: time 4 accepts 75% of draws.
					actualid2=UnityEngine.Random.Range(0,props.Length);
				
					float p=1/((general)props[actualid2].GetComponent(typeof(general))).time;
				
					if(UnityEngine.Random.Range(0,1f)>=p)
						picked=true;
				}
		
				j2tm=((general) data.ejercito2[actualid2].GetComponent(typeof(general))).time;
		
				reveal2=0;
		
				}
			}
		
		}

	
		/// <summary>
		/// This is the counterpart of live, with inv choosing living2. Counts are not clamped, so
		/// they stay balanced only when each live has a matching defunt.
		/// </summary>
		public virtual void defunt(int i, bool inv)
		{
			if(inv)
				living2[i]--;
			else
				living[i]--;
		
		}
	
		public virtual void live(int i, bool inv)
		{
			if(inv)
				living2[i]++;
			else
				living[i]++;
		}
	
		public virtual void mark()
		{
			marker points=(marker)(GameObject.Find("points").GetComponent(typeof(marker)));
			
			// During sudden death the score is not drawn.
			if(points.sudden)
				return;
		
			
			float widthNumber=Screen.width/14f;
			
			
			float widthRelativo=widthNumber*0.8f;

			int i;
		
			// The digits are centred across five slots: the p1 tens slot is reserved, nums[10] is
			// the separator, and p2's tens digit appears only from 10. A score of 12 to 7 draws
			// nums[1], nums[2], nums[10], nums[7].
			Rect left=new Rect((Screen.width-5*widthRelativo)/2f,Screen.height/100f,widthRelativo,widthNumber);
			
			if(points.p1>=10)
			{
				i=points.p1/10;
				GUI.DrawTexture(left,nums[i]);
			}
			
			left.x+=widthRelativo;
			
			GUI.DrawTexture(left,nums[(points.p1)%10]);
			
			left.x+=widthRelativo;
			
			GUI.DrawTexture(left,nums[10]);
		
			left.x+=widthRelativo;
			
			if(points.p2>=10)
			{
				i=points.p2/10;
				GUI.DrawTexture(left,nums[i]);
				left.x+=widthRelativo;
			}
			
			GUI.DrawTexture(left,nums[points.p2%10]);
			
			
		}
	
		public virtual void time()
		{
			// When the selected time entry is -1, no clock or banner is drawn.
			if(statics.times[statics.time]==-1)
			return;
			
			
			marker p=(marker)(GameObject.Find("points").GetComponent(typeof(marker)));
		

			
			if(p.sudden)
			{
				if(!p.gameover)
				GUI.DrawTexture(new Rect(Screen.width/12,Screen.height/100,Screen.width*5/6,Screen.height/3),sudden,ScaleMode.StretchToFill);
				 
				return;
			}
			
			// The marker's clock is started by message on the first GUI pass after the countdown,
			// while it has not yet started.
			if(started&&!p.started)
				p.gameObject.SendMessage("startTime");
			
			float widthNumber=Screen.width/20f;
			
			
			float widthRelativo=widthNumber*0.8f;

			int i;
		
			// The clock is right-aligned mm:ss with nums[11] as the colon: 3:07 draws nums[3],
			// nums[11], nums[0], nums[7], with the minutes tens slot empty.
			Rect left=new Rect(Screen.width-5*widthRelativo-Screen.width/100f,Screen.height/100f,widthRelativo,widthNumber);
			
			if(p.m>=10)
			{
				i=p.m/10;
				GUI.DrawTexture(left,nums[i]);
			}
			
			left.x+=widthRelativo;
			
			GUI.DrawTexture(left,nums[(p.m)%10]);
		
			
		
			left.x+=widthRelativo;
		
			GUI.DrawTexture(left,nums[11]);
		
			left.x+=widthRelativo;
			i=p.s/10;
			GUI.DrawTexture(left,nums[i]);
			left.x+=widthRelativo;
			
			GUI.DrawTexture(left,nums[(p.s)%10]);
			
			
			
		}
	
		public virtual void drawInverted( Rect re, Texture tex)
		{
			Vector2 pivot=new Vector2(re.x+re.width/2,re.y+re.height/2);
			// The second identical scale undoes the horizontal flip, since -1 times -1 is 1, so
			// later GUI draws are unaffected.
			GUIUtility.ScaleAroundPivot( new Vector2(-1,1),pivot);
			GUI.DrawTexture(re,tex,ScaleMode.ScaleToFit);
			GUIUtility.ScaleAroundPivot( new Vector2(-1,1),pivot);
		}
		
			public virtual void Main()
			{
			}
}
