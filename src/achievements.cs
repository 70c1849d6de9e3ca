using UnityEngine;
using System;
[Serializable]
public class achievements : MonoBehaviour
{
		
		GUIStyle style;
		
		public Texture2D[] tex;
		
		float fxTime;
		
		float fxOrigTime=3f;
		
		float fxRelSize=0.2f;
		
		float animInterval=0.1f;
		
		float animTime;
		
		bool animState;
		
		Vector3 centerPosition;
		
		
		public bool notify=false;
		
		
		/// <summary>
		/// Only one instance is kept across scene loads; later copies destroy themselves.
		/// </summary>
		public virtual void Awake()
		{
			if(statics.achievement!=null && statics.achievement!=this)
				UnityEngine.Object.Destroy(gameObject);
			else
			{
				statics.achievement=this;
				
					DontDestroyOnLoad(gameObject.transform.gameObject);
			}
		}
		
		public virtual void Update()
		{
			if(fxTime>0)
			{
				
				fxTime-=Time.deltaTime;
				
				animTime-=Time.deltaTime;
				
				if(animTime<0)
				{
					animTime=animInterval;
					animState=!animState;
					
				}
				
			}
			
		}
	
		public virtual void Start()
		{
			statics.loadStats();
		}
	
		public virtual void endGame()
		{
			
			// stats layout: 6 counts multiplayer games. In single mode, even indices 0, 2 and 4
			// count games played at each single level, and odd indices 1, 3 and 5 count wins.
			if(statics.mode==0)
				statics.stats[6]++;
			else if(statics.mode==1)
			{
				if(statics.level==statics.singleLevels[0])
					statics.stats[0]++;
				else if(statics.level==statics.singleLevels[1])
					statics.stats[2]++;
				else if(statics.level==statics.singleLevels[2])
					statics.stats[4]++;
				
				if(statics.j2==statics.win)
				{
					if(statics.level==statics.singleLevels[0])
						statics.stats[1]++;
					else if(statics.level==statics.singleLevels[1])
						statics.stats[3]++;
					else if(statics.level==statics.singleLevels[2])
						statics.stats[5]++;
				}
				
			}
			
			setAndCompare();
			
			// Unlocks are merged into statics before saving, so newly earned ones are written to
			// disk.
			statics.saveGame();
			
			record();
		
			if(Social.localUser.authenticated)
			statics.startUpOnlineAchievements();
		}
	
		public virtual void  record()
		{
			string temp=statics.ej1.ToString();
			
			if(statics.aej1)
				temp="R";
			
			string temp2=statics.ej2.ToString();
			
			if(statics.aej2)
				temp2="R";
			
			// The winner's army comes first; an R means that side was random.
			string world=statics.win?temp2+"_"+temp:temp+"_"+temp2;
			
			string event_type="bitbattle_multiplayer";
			
			switch(statics.mode)
			{
			case 0:event_type="bitbattle_multiplayer";break;
			case 1:event_type="bitbattle_single";break;
			case 2: event_type="bitbattle_survival";world=statics.refreshRecords()+"_"+(statics.survivalRecord!=-1?statics.survivalRecord.ToString():"R");break;
			}
		
			logger.log(event_type,world,0);
		}
	
		public virtual void setAndCompare()
		{
			bool[] uns=calcUnlocked();
			
			for(int i=0;i<uns.Length;i++)
			{
				// notify is set when an unlock appears that was not there before. Unlocks are
				// never removed, since the new values are combined with OR.
				if(uns[i]!=statics.unlocked[i])
					notify=true;
				
				statics.unlocked[i]|=uns[i];
			}
		
		}
	
		public static bool[] calcUnlocked()
		{
			statics.refreshRecords();
			
			bool[] unlocked=new bool[statics.unlocked.Length];
			
			unlocked[0]=true;
			
			unlocked[1]=true;
			
			int pt=statics.stats[6];
			
			if(pt>=20)
				unlocked[6]=true;
			
			if(pt>=1)
				unlocked[3]=true;
			
			int gt=statics.stats[5];
			
			if(gt>=5)
				unlocked[5]=true;
			
			int gs=statics.stats[1];
			
			if(gs>=1)
				unlocked[2]=true;
			
			int gg=statics.stats[3];
			
			if(gg>=1)
				unlocked[2]=true;
			
			if(gs+gg+gt>=10)
				unlocked[8]=true;
			
			int rank=statics.getRank(statics.survivalRecord);
			
			if(rank>=2)
				unlocked[7]=true;
			
			if(rank>=1)
				unlocked[4]=true;
			
			// The last unlock requires every skull to have been collected.
			if(statics.skullCount()>=statics.skulls.Length)
				unlocked[9]=true;
			
			return unlocked;
		}
	
		public virtual void DoSkull(int index, Rect rect)
		{
			SkullFX();
			
			if(statics.skulls[index])
				return;
			
			// The button uses an empty style, so it is invisible; the skull texture is drawn
			// separately below it.
			if(System.Object.ReferenceEquals(style,null))
				style=new GUIStyle();
			
			if(GUI.Button(rect,string.Empty,style))
			{
				fxTime=fxOrigTime;
				centerPosition=rect.center;
				statics.PickSkull(index);
			}
			
			GUI.DrawTexture(rect,tex[0]);
		
		
		}
	
		public virtual void SkullFX()
		{
			if(fxTime>0)
			{
				Color co=GUI.color;
				
				// The skull effect fades linearly over fxOrigTime while alternating between tex[1]
				// and tex[2] every animInterval.
				GUI.color=new Color(1f,1f,1f,fxTime/fxOrigTime);
				
				GUI.DrawTexture(new Rect(centerPosition.x-Screen.height*fxRelSize/2,centerPosition.y-Screen.height*fxRelSize/2,fxRelSize*Screen.height,fxRelSize*Screen.height),tex[animState?1:2]);
				
				GUI.color=co;
			}
		}
	
		public virtual void Main()
		{
		}
}
