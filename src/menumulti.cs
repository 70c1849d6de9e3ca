/*
 * Runs the two-player character select screen: each OnGUI call draws a 3x3 grid per enabled
 * player, stores picks in statics.ej1 and statics.ej2 and sends hover sounds to pad. On touch
 * devices the match starts when both players hold the bar under their grid during the same call;
 * with a mouse, a release over either bar starts it. Starting picks a random statics.scenario and
 * loads "dist", and Start must run first because it sizes the whole layout.
 */
using UnityEngine;

[System.Serializable]
public class menumulti : MonoBehaviour {
	public bool p1=true;
	public bool p2=true;
	public Texture2D button;
	public Texture2D buttonO;
	public Texture2D locked;
	public Texture2D[] icons;
	public Texture2D[] blockIcons;
	public Texture2D[] icons2;
	public Texture2D[] blockIcons2;

	public Texture2D hold;
	public Texture2D loading;
	public Texture2D back;
	public Texture2D nok;
	public Texture2D ok;
	
	public int offsetX;
	public int offsetY;
	public Color colA;
	public Color colB;	

	public GameObject pad;

	private int offsetX2;
	private int offsetY2;
	private float sepX;
	private float sepY;
	private float dim;
	private bool gs=false;
	public GUIStyle customGuiStyle;
	public GUIStyle customGuiStyle2;
	/// <summary>
	/// red is the inset fraction on each side of an icon: with dim 130, the icon starts 6.5 px
	/// inside the cell and is 117 px wide.
	/// </summary>
	private float red=0.05f;
	/// <summary>
	/// Every size follows the screen width and replaces any Inspector values for offsetX and
	/// offsetY: at 1000 px wide, sepX is 10, dim is 130 and each offset is 10, so a grid is
	/// 3*130+2*10 = 410 px wide.
	/// </summary>
	public void Start () {
		sepX=Screen.width*0.01f;
		sepY=sepX;
		dim=Screen.width*0.13f;
		offsetX=(int)(Screen.width*0.01f);
		offsetY=(int)(Screen.width*0.01f);
	}

	public void OnGUI () {
		int sizex=3;
		int sizey=3;
		int i=0;
		Rect pos = new Rect();
		Rect auxPos = new Rect();
		bool p1Touch=false;
		bool p2Touch=false;
		float offY=Screen.height*8.5f/12;

		if(p1) {
			for(int y=0;y<sizey;y++)
				for(int x=0;x<sizex;x++) {
					pos=new Rect(offsetX+x*sepX+x*dim,offsetY+y*sepY+y*dim,dim,dim);
					Rect icopos=pos;
					icopos.x+=red*icopos.width;
					icopos.y+=red*icopos.height;
					icopos.width*=(1-2*red);
					icopos.height*=(1-2*red);
					auxPos=pos;
					// GUI rects measure y from the top but mouse and touch positions from the
					// bottom, so auxPos mirrors the cell: on a 600 px screen a cell at y 10 with
					// dim 130 gets y 460.
					auxPos.y=Screen.height-(auxPos.y+dim);
					GUI.color=colA;
					if(statics.ej1==i) GUI.DrawTexture(pos,buttonO);
					else GUI.DrawTexture(pos,button);
					if(statics.touch) {
						foreach (Touch t in Input.touches)
						{
							// Only unlocked cells can be picked, but the sound is sent on every
							// OnGUI pass while a touch or the pointer is over the cell, locked or
							// not.
							if(t.phase==TouchPhase.Began && statics.unlocked[i] && auxPos.Contains(t.position)) statics.ej1=i;
							if(statics.sound && auxPos.Contains(t.position)) pad.SendMessage("play",i);
						}
					}
					else {
						if(statics.unlocked[i] && auxPos.Contains(Input.mousePosition)&& Input.GetMouseButtonUp(0)) statics.ej1=i;
						if(statics.sound && auxPos.Contains(Input.mousePosition)) pad.SendMessage("play",i);
					}
					GUI.color=Color.white;
					if(statics.unlocked[i])GUI.DrawTexture(icopos,icons[i],ScaleMode.ScaleToFit);
					else {
						GUI.DrawTexture(icopos,blockIcons[i],ScaleMode.ScaleToFit);
						GUI.DrawTexture(pos,locked,ScaleMode.ScaleToFit);
					}
					i++;
				}
			GUI.color=colA;
			GUI.Button(new Rect(offsetX,offY,dim*2+sepX,Screen.height/7), "",customGuiStyle);
			GUI.color=Color.white;
			// holdRect is the hold bar mirrored into bottom-origin coordinates for touch tests.
			Rect holdRect=new Rect(offsetX,Screen.height-Screen.height/7-offY,dim*2+sepX,Screen.height/7);
			GUI.DrawTexture( new Rect(offsetX,offY,dim*2+sepX,Screen.height/7),hold, ScaleMode.ScaleToFit);
			if(statics.touch) {
				
				foreach (Touch t in Input.touches) {
					if(holdRect.Contains (t.position)) {
						p1Touch=true;
						// The ok mark is a square of side Screen.height/7 whose right edge is at
						// dim*3+sepX*3, which is the grid's right edge because Start makes offsetX
						// equal to sepX.
						GUI.DrawTexture( new Rect(dim*3+sepX*3-Screen.height/7,offY,Screen.height/7,Screen.height/7),ok, ScaleMode.ScaleToFit);
					}
				}
			}
			else {
				// With a mouse there is no holding: releasing the button over either bar sets gs
				// by itself.
				if(holdRect.Contains (Input.mousePosition)&& Input.GetMouseButtonUp(0)) gs=true;
			}
			if(!p1Touch) GUI.DrawTexture( new Rect(dim*3+sepX*3-Screen.height/7,offY,Screen.height/7,Screen.height/7),nok, ScaleMode.ScaleToFit);
		}
		i=0;
		if(p2) {
			// Places the right grid with the same outer margin as the left one: at 1000 px wide
			// this gives 1000-(10+390+20) = 580.
			offsetX2=(int)(Screen.width-(offsetX+sizex*dim+(sizex-1)*sepX));
			offsetY2=offsetY;
			for(int y=0;y<sizey;y++)
				for(int x=sizex-1;x>=0;x--) {
					pos=new Rect(offsetX2+x*sepX+x*dim,offsetY2+y*sepY+y*dim,dim,dim);
					Rect icopos=pos;
					icopos.x+=red*icopos.width;
					icopos.y+=red*icopos.height;
					icopos.width*=(1-2*red);
					icopos.height*=(1-2*red);
					auxPos=pos;
					auxPos.y=Screen.height-(auxPos.y+dim);
					GUI.color=colB;
					if(statics.ej2==i) GUI.DrawTexture(pos,buttonO);
					else GUI.DrawTexture(pos,button);
					if(statics.touch) {
						foreach (Touch t in Input.touches)
						{
							if(t.phase==TouchPhase.Began && statics.unlocked[i] && auxPos.Contains(t.position)) statics.ej2=i;
							// Player two's sound indices are offset by 9, one past the nine
							// indices of the first grid.
							if(statics.sound && auxPos.Contains(t.position)) pad.SendMessage("play",i+9);
						}
					}
					else {
						if(statics.unlocked[i] && auxPos.Contains(Input.mousePosition)&& Input.GetMouseButtonUp(0)) statics.ej2=i;
						if(statics.sound && auxPos.Contains(Input.mousePosition)) pad.SendMessage("play",i+9);
					}
					GUI.color=Color.white;
					if(statics.unlocked[i])GUI.DrawTexture(icopos,icons2[i],ScaleMode.ScaleToFit);
					else {
						GUI.DrawTexture(icopos,blockIcons2[i],ScaleMode.ScaleToFit);
						GUI.DrawTexture(pos,locked,ScaleMode.ScaleToFit);
					}
					i++;
				}
			GUI.color=colB;					

			GUI.Button(new Rect(Screen.width-sepX-offsetX-dim*2,offY,dim*2+sepX,Screen.height/7), "",customGuiStyle);
			GUI.color=Color.white;
			Rect holdRect=new Rect(Screen.width-sepX*2-dim*2,Screen.height-Screen.height/7-offY,Screen.width/4,Screen.height/7);				
			GUI.DrawTexture( new Rect(Screen.width-sepX-offsetX-dim*2,offY,dim*2+sepX,Screen.height/7),hold, ScaleMode.ScaleToFit);
			if(statics.touch) {
				
				foreach (Touch t in Input.touches) {
					if(holdRect.Contains (t.position)) {
						p2Touch=true;
						GUI.DrawTexture( new Rect(Screen.width-(dim*3+sepX*3),offY,Screen.height/7,Screen.height/7),ok, ScaleMode.ScaleToFit);
					}
				}
			}
			else {
				if(holdRect.Contains (Input.mousePosition)&& Input.GetMouseButtonUp(0)) gs=true;
			}
			if(!p2Touch) GUI.DrawTexture( new Rect(Screen.width-(dim*3+sepX*3),offY,Screen.height/7,Screen.height/7),nok, ScaleMode.ScaleToFit);
		}
		if(p1 && p2) {
			if(p1Touch) {
				if(p2Touch) {
					GUI.DrawTexture( new Rect(Screen.width/4,Screen.height/3,Screen.width/2,Screen.height/3),loading, ScaleMode.ScaleToFit);
					gs=true;
				}
			}
			

		}


		// gs is a field, so once set it stays true; Random.Range with int arguments excludes the
		// maximum, giving scenarios 0 to 3.
		if(gs) {

			GUI.DrawTexture( new Rect(Screen.width/4,Screen.height/3,Screen.width/2,Screen.height/3),loading, ScaleMode.ScaleToFit);
			statics.scenario=Random.Range (0, 4);
			Application.LoadLevel("dist");
		}
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/12,Screen.height-(Screen.height)/8,Screen.width/6,Screen.height/8), "",customGuiStyle2)) {
			Application.LoadLevel("menu");
		}
		GUI.color=Color.white;
		GUI.DrawTexture( new Rect(Screen.width/2-Screen.width/12,Screen.height-(Screen.height)/8,Screen.width/6,Screen.height/8),back, ScaleMode.ScaleToFit);
	}
}
