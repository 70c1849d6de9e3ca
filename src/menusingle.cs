/*
 * Runs the single-player character select screen with the same two-grid layout, unlock rule and
 * hover sounds as the two-player menu. statics.j1 and statics.j2 mark which side the human plays:
 * Start puts the human on the left, and the swap button under the CPU side flips both flags, which
 * also swaps the "you" and "cpu" labels. The centre button, tinted with the human side's colour,
 * sets gs, which loads the "dist" level, while the bottom button returns to "menu".
 */
using UnityEngine;

[System.Serializable]
public class menusingle : MonoBehaviour {
	public bool p1=true;
	public bool p2=true;
	public Texture2D button;
	public Texture2D buttonO;
	public Texture2D locked;
	public Texture2D[] icons;
	public Texture2D[] blockIcons;
	public Texture2D[] icons2;
	public Texture2D[] blockIcons2;
	public Texture2D click;
	public Texture2D start;
	public Texture2D back;
	public Texture2D loading;
	public Texture2D you;
	public Texture2D cpu;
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
	private float red=0.05f;
	private bool gs=false;
	public GUIStyle customGuiStyle;
	public GUIStyle customGuiStyle3;
	/// <summary>
	/// Sizes everything from the screen width as the two-player menu does (1000 px wide gives dim
	/// 130 and gaps of 10) and always starts with the human on the left grid.
	/// </summary>
	public void Start () {
		sepX=Screen.width*0.01f;
		sepY=sepX;
		dim=Screen.width*0.13f;
		offsetX=(int)(Screen.width*0.01f);
		offsetY=(int)(Screen.width*0.01f);
		statics.j1=true;
		statics.j2=false;
	}
	
	public void Update () {
		
	}
	
	public void OnGUI () {
		int sizex=3;
		int sizey=3;
		int i=0;
		Rect pos = new Rect();
		Rect auxPos = new Rect();
		if(p1) {			
			for(int y=0;y<sizey;y++)
				for(int x=0;x<sizex;x++) {
					pos=new Rect(offsetX+x*sepX+x*dim,offsetY+y*sepY+y*dim,dim,dim);
					auxPos=pos;
					// Flips the cell into bottom-origin coordinates for the mouse and touch tests:
					// on a 600 px screen, y 10 with dim 130 becomes 460.
					auxPos.y=Screen.height-(auxPos.y+dim);
					Rect icopos=pos;
					icopos.x+=red*icopos.width;
					icopos.y+=red*icopos.height;
					icopos.width*=(1-2*red);
					icopos.height*=(1-2*red);
					GUI.color=colA;
					if(statics.ej1==i) GUI.DrawTexture(pos,buttonO);
					else GUI.DrawTexture(pos,button);
					if(statics.touch) {
						foreach (Touch t in Input.touches)
						{
							// Only unlocked cells can be chosen; the sound goes to pad on every
							// OnGUI pass while a touch or the pointer is over the cell, with
							// player two's indices offset by 9.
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
		}
		i=0;
		if(p2) {
			// The right grid keeps the same outer margin, 1000-(10+390+20) = 580 at 1000 px wide,
			// and its columns run right to left so index 0 sits at the outer edge.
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
		}
		// This code always sets j1 and j2 as opposites, so only one of these two blocks draws in a
		// given call.
		if(statics.j1) {
			GUI.color=colB;
			if(GUI.Button(new Rect(Screen.width-sepX*2-dim*2,Screen.height-Screen.height/7,dim*2+sepX,Screen.height/7), "",customGuiStyle3)) {
				statics.j1=false;
				statics.j2=true;
			}
			GUI.color=Color.white;			
			GUI.DrawTexture( new Rect(Screen.width-sepX*2-dim*2,Screen.height-Screen.height/7,dim*2+sepX,Screen.height/7),click, ScaleMode.ScaleToFit);
			GUI.DrawTexture( new Rect(offsetX,Screen.height*8.5f/12,dim*2+sepX,Screen.height/7),you, ScaleMode.ScaleToFit);
			GUI.DrawTexture( new Rect(Screen.width-dim*2-2*sepX,Screen.height*8.5f/12,dim*2+sepX,Screen.height/7),cpu, ScaleMode.ScaleToFit);
		}
		if(statics.j2) {
			GUI.color=colA;
			// The swap button sits under the left grid here because in this state the left side is
			// the CPU.
			if(GUI.Button(new Rect(offsetX,Screen.height-Screen.height/7,dim*2+sepX,Screen.height/7), "",customGuiStyle3)) {
				statics.j1=true;
				statics.j2=false;
			}
			GUI.color=Color.white;
			
			GUI.DrawTexture( new Rect(offsetX,Screen.height-Screen.height/7,Screen.width/4,Screen.height/7),click, ScaleMode.ScaleToFit);
			GUI.DrawTexture( new Rect(offsetX,Screen.height*8.5f/12,dim*2+sepX,Screen.height/7),cpu, ScaleMode.ScaleToFit);
			GUI.DrawTexture( new Rect(Screen.width-dim*2-2*sepX,Screen.height*8.5f/12,dim*2+sepX,Screen.height/7),you, ScaleMode.ScaleToFit);
		}
		if(statics.j2) GUI.color=colB; else GUI.color=colA;
		// GUI.Button is true only for the click itself, but gs is a field, so the block below
		// keeps drawing the loading image and calling LoadLevel on later passes too.
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/6,Screen.height*8.5f/12,Screen.width/3,Screen.height/7), "",customGuiStyle)) {
			GUI.DrawTexture( new Rect(Screen.width/4,Screen.height/3,Screen.width/2,Screen.height/3),loading, ScaleMode.ScaleToFit);
			gs=true;
		}
		GUI.color=Color.white;
		if(gs) {
			GUI.DrawTexture( new Rect(Screen.width/4,Screen.height/3,Screen.width/2,Screen.height/3),loading, ScaleMode.ScaleToFit);
			Application.LoadLevel("dist");
		}
		// The start image is drawn after its button so that it appears on top of the button's
		// style.
		GUI.DrawTexture( new Rect(Screen.width/2-Screen.width/6,Screen.height*8.5f/12,Screen.width/3,Screen.height/7),start, ScaleMode.ScaleToFit);
		if(GUI.Button(new Rect(Screen.width/2-Screen.width/12,Screen.height-(Screen.height)/8,Screen.width/6,Screen.height/8), "",customGuiStyle3)) {
			Application.LoadLevel("menu");
		}
		GUI.color=Color.white;
		GUI.DrawTexture( new Rect(Screen.width/2-Screen.width/12,Screen.height-(Screen.height)/8,Screen.width/6,Screen.height/8),back, ScaleMode.ScaleToFit);
	}
}
