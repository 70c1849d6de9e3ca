/*
 * Keeps the match score, runs the clock, ends the match, then shows the result and leaves the
 * scene. one adds a side's points and calls doGameOver when a side reaches goal or scores in
 * sudden death. startTime ends the match by score at 0:00, or switches to sudden death on a tie.
 * After doGameOver sets gameover, OnGUI draws the result and Update waits for goo to reach zero
 * before loading a scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class marker : MonoBehaviour {
	public int p1=0;
	public int p2=0;
	public int rp1=0;
	public int rp2=0;
	public Texture2D go;
	public Texture2D victory;
	public int m=2;
	public int s=0;
	public int goal=50;
	public bool gameover=false;
	public Texture2D[]nums;
	public Texture2D[]ranks;
	public Texture2D level;
	private float goo=5.0f;
	public bool sudden=false;
	public bool started=false;
	public GUIStyle survivalButtons;
	public Texture2D continu;
	public Texture2D save_exit;
	public Texture2D exit_;
	public marker(){
		goal=50;
		goo=5.0f;
        m = 2;
	}
	public virtual void Start() {
		goal=statics.goals[statics.goal];
		int time=statics.times[statics.time];
		// Splits the chosen time in seconds, so 90 gives m 1 and s 30.
		m=time/60;
		s=time%60;
	}
	public virtual void Update() {
		// Outside mode 2 the result shows for goo's five seconds; in mode 2 goo only drops when a
		// button in OnGUI sets it to zero.
		if(gameover&&statics.mode!=2)
			goo-=Time.deltaTime;
		if(goo>0)
			return;
		// A mode 2 result where j2 equals win reloads dist for the next level, skipping the code
		// below.
		if(statics.mode==2&&statics.j2==statics.win){
			Application.LoadLevel("dist");
			return;
		}
		if(statics.achievement!=null)
			statics.achievement.endGame();
		statics.loss=true;
		if(!statics.test)
			Application.LoadLevel("teams");
		else{
			// In test mode a win of false counts in testW for team ej2, then ej2 moves to the next
			// team, wrapping at maxej, and the match restarts.
			if(!statics.win)
				statics.testW[statics.ej2]++;
			else
				statics.testL[statics.ej2]++;
			print("WINS: "+statics.testW[0]+" "+statics.testW[1]+" "+statics.testW[2]+" "+statics.testW[3]+" "+statics.testW[4]+" "+statics.testW[5]+" "+statics.testW[6]+" "+statics.testW[7]+" "+statics.testW[8]);
			print("LOSE: "+statics.testL[0]+" "+statics.testL[1]+" "+statics.testL[2]+" "+statics.testL[3]+" "+statics.testL[4]+" "+statics.testL[5]+" "+statics.testL[6]+" "+statics.testL[7]+" "+statics.testL[8]);
			statics.ej2=(statics.ej2+1)%statics.maxej;
			Application.LoadLevel("dist");
		}
	}
	public virtual void doGameOver() {
		if(gameover)
			return;
		// ej is the player's team, from side 1 when j1 is set and side 2 otherwise, or -1 when
		// that team was random, whose record lives in survivalRd.
		int ej;
		ej=-1;
		if(statics.j1){
			if(!statics.aej1)
				ej=statics.ej1;
		}
		else
			if(!statics.aej2)
				ej=statics.ej2;
		if(statics.mDaemon!=null)
			statics.mDaemon.fade();
		if(statics.mode==2){
			if(statics.j2==statics.win){
				// lastLevel keeps the finished level before level is incremented below; matching
				// the stored record also counts as new.
				statics.lastLevel=statics.level;
				if(ej>=0){
					if(statics.level>=statics.survivalR[ej]){
						statics.newRecord=true;
						statics.survivalR[ej]=statics.lastLevel;
						statics.saveGame();
					}
				}
				else{
					if(statics.level>=statics.survivalRd){
						statics.newRecord=true;
						statics.survivalRd=statics.lastLevel;
						statics.saveGame();
					}
				}
			}
			statics.level++;
		}
		gameover=true;
	}
	/// <summary>
	/// A goal of -1 leaves the clock off.
	/// </summary>
	public virtual IEnumerator startTime() {
		started=true;
		if(goal==-1)
			yield break;
		while(true){
			// The first tick happens before any wait. With 1:00, s passes 0 at once, m becomes 0
			// and s becomes 59, so time runs out 59 seconds later, at 0:00. Any other minute shows
			// its :00 for a second before it rolls over.
			s--;
			if(s<=0){
				if(m==0){
					if(p1>p2){
						statics.win=false;
						doGameOver();
					}
					else
						if(p2>p1){
							statics.win=true;
							doGameOver();
						}
					else
						sudden=true;
					break;
				}
				if(s<0){
				m--;
				s=59;
				}
			}
			yield return new WaitForSeconds(1);
		}
	}
	public virtual void one(bool side2) {
		if(gameover)
			return;
		if(!gameover){
			// side2 true scores for side 2. The handicap is added and truncated to int, so a
			// fractional handicap below 1 adds nothing.
			if(side2){
				rp2=(int)(rp2+statics.handicap2);
				p2=(int)Mathf.Floor(rp2);
			}
			else{
				rp1=(int)(rp1+statics.handicap1);
				p1=(int)Mathf.Floor(rp1);
			}
		}
		// During sudden death the first score of either side ends the match for that side.
		if(sudden){
			statics.win=side2;
			doGameOver();
		}
		if(!gameover)
			if(p1>=goal||p2>=goal){
				if(statics.test){
					if(side2)
						statics.tp2++;
					else
						statics.tp1++;
				}
				statics.win=side2;
				doGameOver();
			}
	}
	public virtual void OnGUI() {
		if(!gameover)
			return;
		if(statics.mode!=2)
			GUI.DrawTexture(new Rect(0,Screen.height/6,Screen.width,Screen.height*4/6),(statics.mode!=0&&statics.win==statics.j2)?victory:go,ScaleMode.ScaleToFit);
		else{
			int y=Screen.height*0/12;
			GUI.DrawTexture(new Rect(0,y,Screen.width,Screen.height*4/6),(statics.mode!=1&&statics.win==statics.j2)?victory:go,ScaleMode.ScaleToFit);
			y=Screen.height*6/12;
			GUI.DrawTexture(new Rect(0,y,Screen.width/2,Screen.height/2/2),level,ScaleMode.ScaleToFit);
			int digits=0;
			int number=statics.lastLevel;
			float size=Screen.height/6f;
			float slot=size*8/10;
			while(true){
				digits++;
				number=number/10;
				if(number<=0)
					break;
			}
			if(digits==0)
				digits=1;
			number=statics.lastLevel;
			int ej;
			ej=-1;
			if(statics.j1){
				if(!statics.aej1)
					ej=statics.ej1;
			}
			else
				if(!statics.aej2)
					ej=statics.ej2;
			if(statics.j2==statics.win){
				if(ej>=0){
					if(statics.level>statics.survivalR[ej])
						statics.newRecord=true;
				}
				else
					if(statics.level>statics.survivalRd)
						statics.newRecord=true;
			}
			if(statics.newRecord)
				GUI.color=Color.yellow;
			// Digits are drawn right to left, one slot width apart, starting one slot left of this
			// x.
			float x=Screen.width/2+slot*(digits+1);
			Rect r=new Rect();
			while(true){
				x-=slot;
				r=new Rect(x,y,slot,Screen.height/4);
				GUI.DrawTexture(r,nums[number%10],ScaleMode.ScaleToFit);
				number=number/10;
				if(number<=0)
					break;
			}
			GUI.color=Color.white;
			// The rank icon starts half a slot past the digits' right edge: with 3 digits they end
			// at width/2 plus 4 slots, so it sits at 4.5.
			r.x=Screen.width/2+slot*(digits+1.5f);
			GUI.DrawTexture(r,ranks[statics.getRankPoints(statics.lastLevel)],ScaleMode.ScaleToFit);
			y=(int)(Screen.height*9.5f/12);
			Rect rect=new Rect(Screen.width/9,y,Screen.width/3,Screen.height*2.5f/12);
			if(statics.j2==statics.win){
				// Save and exit stores the level and team so survival can continue later, then
				// returns to the menu.
				if(GUI.Button(rect,string.Empty,survivalButtons)){
					statics.continueSurvival=true;
					statics.continueSurvivalLevel=statics.level;
					statics.continueSurvivalTeam=ej;
					statics.saveGame();
					if(statics.achievement!=null)
						statics.achievement.endGame();
					Application.LoadLevel("menu");
				}
				GUI.DrawTexture(rect,save_exit,ScaleMode.ScaleToFit);
			}
			if(statics.j2==statics.win){
				rect.x+=Screen.width/3+Screen.width/9;
				// Continue and exit both set goo to zero, which lets Update move on at the next
				// frame.
				if(GUI.Button(rect,string.Empty,survivalButtons))
					goo=0;
				GUI.DrawTexture(rect,continu,ScaleMode.ScaleToFit);
			}
			else{
				rect.x=Screen.width/2-Screen.width/6;
				if(GUI.Button(rect,string.Empty,survivalButtons))
					goo=0;
				GUI.DrawTexture(rect,exit_,ScaleMode.ScaleToFit);
			}
		}
	}
}
