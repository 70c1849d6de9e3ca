/*
 * Keeps one persistent instance that, at endGame, updates play and win counters in statics, merges
 * freshly computed unlocks into statics.unlocked, saves and logs a result event. Unlocks are
 * rebuilt from the counters on each call to calcUnlocked and combined with OR, so this path never
 * turns an unlocked entry back off. It also draws clickable skull pickups in immediate-mode GUI. A
 * click starts a timed effect that Update counts down and SkullFX draws, switching between two
 * frames.
 */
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
		/// The first instance registers itself in statics.achievement and survives scene loads; a
		/// later instance destroys its own game object.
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
				
				// When the interval runs out the frame flag flips, so with 0.1 s the effect
				// alternates between tex[1] and tex[2] about ten times a second.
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
			
			if(statics.mode==0)
				statics.stats[(int)STATS.multi_played]++;
			else if(statics.mode==1)
			{
				// Only the first three entries of singleLevels have counters; any other level
				// counts no play or win.
				if(statics.level==statics.singleLevels[0])
					statics.stats[(int)STATS.easy_played]++;
				else if(statics.level==statics.singleLevels[1])
					statics.stats[(int)STATS.medium_played]++;
				else if(statics.level==statics.singleLevels[2])
					statics.stats[(int)STATS.hard_played]++;
				
				// A single-player win is counted only when statics.j2 equals statics.win.
				if(statics.j2==statics.win)
				{
					if(statics.level==statics.singleLevels[0])
						statics.stats[(int)STATS.easy_won]++;
					else if(statics.level==statics.singleLevels[1])
						statics.stats[(int)STATS.medium_won]++;
					else if(statics.level==statics.singleLevels[2])
						statics.stats[(int)STATS.hard_won]++;
				}
				
			}
			
			setAndCompare();
			
			statics.saveGame();
			
			record();
		
			if(Social.localUser.authenticated)
			statics.startUpOnlineAchievements();
		}
	
		public virtual void  record()
		{
			string army1=statics.ej1.ToString();
			
			if(statics.aej1)
				army1="R";
			
			string army2=statics.ej2.ToString();
			
			if(statics.aej2)
				army2="R";
			
			// Each army is written as its index, or "R" when its flag is set, and win decides the
			// order: ej1=3, ej2=5 with win true gives "5_3".
			string world=statics.win?army2+"_"+army1:army1+"_"+army2;
			
			string event_type="bitbattle_multiplayer";
			
			switch(statics.mode)
			{
			case 0:event_type="bitbattle_multiplayer";break;
			case 1:event_type="bitbattle_single";break;
			// Survival replaces the army pair with the refreshRecords result and the survival
			// record, or "R" when the record is -1.
			case 2: event_type="bitbattle_survival";world=statics.refreshRecords()+"_"+(statics.survivalRecord!=-1?statics.survivalRecord.ToString():"R");break;
			}
		
			logger.log(event_type,world,0);
		}
	
		public virtual void setAndCompare()
		{
			bool[] uns=calcUnlocked();
			
			for(int i=0;i<uns.Length;i++)
			{
				// notify is only ever set to true here and is raised for any entry that differs
				// from the stored value.
				if(uns[i]!=statics.unlocked[i])
					notify=true;
				
				statics.unlocked[i]|=uns[i];
			}
		
		}
	
		public static bool[] calcUnlocked()
		{
			statics.refreshRecords();
			
			// Entries start false and are set by thresholds. Police and Urban are always on.
			// Example: 3 easy, 2 medium and 5 hard wins total 10, which unlocks Medieval, Ancient
			// and Gangsters.
			bool[] unlocked=new bool[statics.unlocked.Length];
			
			unlocked[(int)OPTIONS.Police]=true;
			
			unlocked[(int)OPTIONS.Urban]=true;
			
			int multiGames=statics.stats[(int)STATS.multi_played];
			
			if(multiGames>=20)
				unlocked[(int)OPTIONS.Future]=true;
			
			if(multiGames>=1)
				unlocked[(int)OPTIONS.Necrolytes]=true;
			
			int hardWins=statics.stats[(int)STATS.hard_won];
			
			if(hardWins>=5)
				unlocked[(int)OPTIONS.Ancient]=true;
			
			int easyWins=statics.stats[(int)STATS.easy_won];
			
			if(easyWins>=1)
				unlocked[(int)OPTIONS.Medieval]=true;
			
			int mediumWins=statics.stats[(int)STATS.medium_won];
			
			if(mediumWins>=1)
				unlocked[(int)OPTIONS.Medieval]=true;
			
			if(easyWins+mediumWins+hardWins>=10)
				unlocked[(int)OPTIONS.Gangsters]=true;
			
			int rank=statics.getRank(statics.survivalRecord);
			
			if(rank>=2)
				unlocked[(int)OPTIONS.Mercenaries]=true;
			
			if(rank>=1)
				unlocked[(int)OPTIONS.Orient]=true;
			
			// Pirates needs the skull count to reach the number of skull slots.
			if(statics.skullCount()>=statics.skulls.Length)
				unlocked[(int)OPTIONS.Pirates]=true;
			
			return unlocked;
		}
	
		public virtual void DoSkull(int index, Rect rect)
		{
			SkullFX();
			
			// SkullFX runs before this check, so the effect of a skull that was just picked still
			// draws after its button is gone.
			if(statics.skulls[index])
				return;
			
			// With an empty GUIStyle the button has no visuals of its own, so only the texture
			// drawn afterwards shows.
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
				
				// Alpha falls linearly from 1 to 0 over fxOrigTime: 1.5 s left of 3 s gives half
				// opacity.
				GUI.color=new Color(1f,1f,1f,fxTime/fxOrigTime);
				
				// The square has a side of 0.2 of the screen height and is centred on the clicked
				// rect. On a screen 1080 pixels tall it is 216 pixels wide.
				GUI.DrawTexture(new Rect(centerPosition.x-Screen.height*fxRelSize/2,centerPosition.y-Screen.height*fxRelSize/2,fxRelSize*Screen.height,fxRelSize*Screen.height),tex[animState?1:2]);
				
				// The saved colour is restored so later GUI draws are not faded.
				GUI.color=co;
			}
		}
	
		public virtual void Main()
		{
		}
}
