/*
 * Holds game-wide settings, team picks, survival records, stats and skull flags in static fields
 * that any scene can read or change, and keeps them in PlayerPrefs. loadData is the startup path:
 * it seeds defaults on a first run or reads stored records, then reloads prefs, skulls and stats,
 * saves, and starts Game Center login. saveGame, savePrefs and saveStats write the fields back,
 * and achievement progress is derived from the survival record, win stats and skull count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms.GameCenter;

public class statics : MonoBehaviour {

	[System.NonSerialized]
	public static bool aej1;  // assing ej flags
	[System.NonSerialized]
	public static bool aej2;
	/// <summary>
	/// Team indices run from 0 to maxej-1; the value maxej itself marks the survival side, since
	/// setMode assigns it in survival mode and getRank maps it to the survivalRd record.
	/// </summary>
	[System.NonSerialized]
	public static int maxej = 10; // # of teams
	[System.NonSerialized]
	public static int ej1 = 9; // team one
	[System.NonSerialized]
	public static int ej2 = 5; // team two
	/// <summary>
	/// Holds eleven flags, one more than maxej, and getRandomTeam reads only the first maxej; reset
	/// starts over with just the first two open before stored data can widen the list.
	/// </summary>
	[System.NonSerialized]
	public static bool[] unlocked = {true,true,true,true,true,true,true,true,true,true,true}; // info ly on wich unlockables
	[System.NonSerialized]
	public static bool j1 = true; //i player one exists
	[System.NonSerialized]
	public static bool j2 = true;	// is player two one
	
	[System.NonSerialized]
	public static bool randomScenario = true;
	
	// Player preffs
	
	[System.NonSerialized]
	public static int[] goals =   {25,50,100}; //possible socer goals
	[System.NonSerialized]
	public static int timeM = 2; // increased in task 1, it will record the previuos time, so it can be reseted
	[System.NonSerialized]
	public static int timeS = 30;
	[System.NonSerialized]
	public static int[] times =  {150,300,600,-1}; // 4 types
	[System.NonSerialized]
	public static int goal;
	[System.NonSerialized]
	public static int time;
	[System.NonSerialized]
	public static bool swap;
	[System.NonSerialized]
	public static int tp1;
	[System.NonSerialized]
	public static int tp2;
	[System.NonSerialized]
	public static bool touch;
	[System.NonSerialized]
	public static bool blocked;
	
	// lastRound results: true=j1win,false=j2win
	[System.NonSerialized]
	public static bool win = true; // is player one winnig?	
	[System.NonSerialized]
	public static bool sound = true;
	[System.NonSerialized]
	public static bool music = true;
	[System.NonSerialized]
	public static bool test = true; //if testing, 1st round o game
	
	// game data
	
	[System.NonSerialized]
	public static float corpseTime = 15; //time when the death will turn into corpse, no longer resurrectable, must be disable
	[System.NonSerialized]
	public static int scenario = 6; // not used, capaz may be use for more scenarios
	[System.NonSerialized]
	public static int lanes = 4; //minions case
	
	// game type
	
	[System.NonSerialized]
	public static int mode;// type of gaming: 0: cpu vs cpu, 1: player vs cpu, 2: survival, 3: mission
	[System.NonSerialized]
	public static bool loss; // false: player one is the lefter team, else is player two who wins
	[System.NonSerialized]
	public static int diff = 0; // type of difulty, easy normal and hard, tutorail has his own dif.
	[System.NonSerialized]
	public static int maxDiff = 3; // used for ai or cpus who use random dificulty
	[System.NonSerialized]
	public static float handicap1 = 1;  // not used 
	[System.NonSerialized]
	public static float handicap2 = 1;

	// sigle game level
	[System.NonSerialized]
	public static int level = 7; //missions
	
	// miscelaneous
	[System.NonSerialized]
	public static Texture2D textPass; // for debug

	[System.NonSerialized]
	public static int lastLevel;
	[System.NonSerialized]
	public static string lastLevelS = "loading";
	[System.NonSerialized]
	public static achievements achievement;
	[System.NonSerialized]
	public static int[] singleLevels = {1,7,15}; // used for mission only
	[System.NonSerialized]
	public static int[] stats = new int[7];
	/// <summary>
	/// Ten flags, set from whether each PlayerPrefs key exists; 10 is also the target in both skull
	/// progress reports.
	/// </summary>
	[System.NonSerialized]
	public static bool[] skulls = new bool[10]; //hide area have it
	
	// records & survival Arcade
	
	[System.NonSerialized]
	public static musicDirector mDaemon;
	[System.NonSerialized]
	public static bool playingJB;
	[System.NonSerialized]
	public static bool playingCont;
	[System.NonSerialized]
	public static bool continueSurvival;
	[System.NonSerialized]
	public static int continueSurvivalTeam = 0;
	[System.NonSerialized]
	public static int continueSurvivalLevel = 1;
	[System.NonSerialized]
	public static bool gameCenterLogged;
	[System.NonSerialized]
	public static int survivalRecord;
	/// <summary>
	/// One best survival round per team, walked over maxej indices, so it must hold at least maxej
	/// entries; survivalRd sits beside it as the record getRank uses for maxej or -1.
	/// </summary>
	[System.NonSerialized]
	public static int[] survivalR = new int[10];
	[System.NonSerialized]
	public static int survivalEj;
	[System.NonSerialized]
	public static int survivalRd;
	[System.NonSerialized]
	public static bool firstLoad = true;
	[System.NonSerialized]
	public static int[] testW = new int[10];
	[System.NonSerialized]
	public static int[] testL = new int[10];
	[System.NonSerialized]
	public static bool newRecord;
	[System.NonSerialized]
	public static bool prefsLoaded = false; // not usedd


	/// <summary>
	/// Opens only the first two teams, pulls ej1 or ej2 back to 0 or 1 when they exceed maxej,
	/// clears mode and loss, then reloads stored data; on a returning run loadData replaces the
	/// unlock list again with calcUnlocked.
	/// </summary>
	public static void reset(){			// clear all flags for new game
		unlocked = new bool[] {true,true,false,false,false,false,false,false,false,false,false};
		// The test is > rather than >=, so a team index equal to maxej survives a reset.
		if(ej1>maxej)ej1=0;
		if(ej2>maxej)ej2=1;				// in the case skulls cause the disalanifacion of ej's
		handicap1 = 1;
		handicap2 = 1;
		loss = false;
		mode = 0;
		loadData();
		touch =  true;
		test = false;
	}

	/// <summary>
	/// Only the key's presence matters, as loadSkulls checks HasKey and never the stored 1. Unlocks
	/// are recomputed from the new count, and online progress is pushed only for a signed-in user.
	/// </summary>
	public static void PickSkull(int index){ // mark Atyrrkal skulls
		PlayerPrefs.SetInt("skull"+index,1);
		PlayerPrefs.Save();
		loadSkulls();
		skulls[index] = true;
		// Counts distinct flags, so picking an index already set does not raise the count.
		if(skullCount() == skulls.Length)achievement.notify = true;
		unlocked = achievements.calcUnlocked();
		if(Social.localUser.authenticated)recheckAllOnlineAchievements();
	}

	public static int skullCount(){
		int count = 0;
		for(int i = 0; i < skulls.Length; i++)if(skulls[i])count++;
		return count;
	}

	/// <summary>
	/// A missing lastVersion key means no stored settings, so the marker and default prefs are
	/// written first; the timesPlayed key then chooses between reading stored records and creating
	/// zeroed ones.
	/// </summary>
	public static void loadData(){ // preffs
		if(!PlayerPrefs.HasKey("lastVersion")){
			PlayerPrefs.SetInt("lastVersion",9);
			resetPrefs();
			}
		if(PlayerPrefs.HasKey("timesPlayed")){
			PlayerPrefs.SetInt("timesPlayed",PlayerPrefs.GetInt("timesPlayed")+1);
			for(int i = 0; i < maxej; i++){
				survivalR[i] = PlayerPrefs.GetInt("survival"+i,0);
			}
			unlocked[(int)OPTIONS.Police] = true;
			unlocked[(int)OPTIONS.Urban] = true;
			survivalRd = PlayerPrefs.GetInt("survivalRd",0);
			continueSurvival = PlayerPrefs.GetInt("continueSurvival",0)!=0;
			continueSurvivalLevel = PlayerPrefs.GetInt("continueSurvivalLevel",1);
			continueSurvivalTeam = PlayerPrefs.GetInt("continueSurvivalTeam",0);
			loadStats();
			loadSkulls();
			unlocked =  achievements.calcUnlocked();
			
			Debug.Log("Data loaded.");
			
		}
		
		else{ // first time played 
			
			Debug.Log("Data not found, creating data.");
			
			if(GameObject.Find("Main Camera")!=null)GameObject.Find("Main Camera").SendMessage("install");
			PlayerPrefs.SetInt("timesPlayed",1);
			for(int i = 0; i < maxej; i++){
				PlayerPrefs.SetInt("survival"+i,0);
				survivalR[i] = 0;
			}
			PlayerPrefs.SetInt("survivalRd",0);
			PlayerPrefs.SetInt("continueSurvival",0);
			PlayerPrefs.SetInt("continueSurvivalLevel",1);
			PlayerPrefs.SetInt("continueSurvivalTeam",0);
			survivalRd = 0;
			music = true;
			sound = true;
		}	
		// Both branches end here: prefs, skulls and stats are read back from PlayerPrefs,
		// everything is saved, and online login begins.
		setPrefs();
		loadSkulls();
		loadStats();
		PlayerPrefs.Save();
		firstLoad = false; // level menu waits for first load to unlokc advandec task handly
		startUpOnlineAchievements();
	}
	
	/// <summary>
	/// Returns the best survival score and stores its source in survivalRecord: a team index, or -1
	/// when survivalRd is at least as high. Teams compare with &gt;, so the first of tied teams
	/// wins, while survivalRd uses &gt;= and wins any tie. Example: survivalR {0,4,4,...} with
	/// survivalRd 4 picks team 1, then survivalRd takes over, giving -1 and 4.
	/// </summary>
	public static int refreshRecords(){
		int record = 0;
		for (int i=0;i<maxej;i++){
			if(survivalR[i]>record){
				survivalRecord = i;
				record = survivalR[i];
			}
		}
		if(survivalRd >= record){
			survivalRecord = -1;
			record = survivalRd;
		}
		return record;
	}
	
	/// <summary>
	/// refreshRecords runs first only to update survivalRecord; its returned score is not used
	/// here.
	/// </summary>
	public static void saveGame(){
		refreshRecords();
		for(var i = 0; i < maxej; i++){
			PlayerPrefs.SetInt("survival"+i,survivalR[i]);
		}
		PlayerPrefs.SetInt("survivalRd",survivalRd);
		PlayerPrefs.SetInt("continueSurvival",continueSurvival?1:0);
		PlayerPrefs.SetInt("continueSurvivalLevel",continueSurvivalLevel);
		PlayerPrefs.SetInt("continueSurvivalTeam",continueSurvivalTeam);
		saveStats();
		
		Debug.Log("Saved!");
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Both maxej and -1 select the survivalRd record; any other value reads survivalR, so it must
	/// lie in 0 to maxej-1.
	/// </summary>
	public static int getRank(int ej){
		return getRankPoints(ej!=maxej && ej != -1?survivalR[ej]:survivalRd);
	}
	
	/// <summary>
	/// Returns the highest index whose threshold does not exceed points, since later matches
	/// overwrite earlier ones. Example: 12 points pass 0, 3 and 10, giving rank 2; 50 or more give
	/// 5; negative points give 0.
	/// </summary>
	public static int getRankPoints(int points){
		var ranks = new int[]{0,3,10,20,35,50};
		var rank = 0;
		for(var i = 0; i < ranks.Length; i++)if(points>=ranks[i])rank = i;
		return rank;
	}

	public static void saveStats(){
		for(var i = 0; i < stats.Length;i++)PlayerPrefs.SetInt("stats"+i,stats[i]);
		PlayerPrefs.Save();
	}

	public static void loadStats(){

		for(var i = 0; i < stats.Length;i++)stats[i] = PlayerPrefs.GetInt("stats"+i,0);
		
	}
	
	public static void loadSkulls(){

		for(var i = 0; i < skulls.Length;i++){
			skulls[i] = PlayerPrefs.HasKey("skull"+i);
		}
		
	}

	public static void setPrefs(){ //set player prefs
		swap = PlayerPrefs.GetInt("swap",0)!=0;
		time = PlayerPrefs.GetInt("time",0);
		goal = PlayerPrefs.GetInt("goal",0);
		music = PlayerPrefs.GetInt("music",1)!=0;
		sound = PlayerPrefs.GetInt("sound",1)!=0;
		diff = PlayerPrefs.GetInt("diff",0);
		// Missing keys fall back to defaults; when no swap key exists, savePrefs writes those
		// defaults so the keys are present from then on.
		if(!PlayerPrefs.HasKey("swap"))savePrefs(); // someone played withtout preffs
		prefsLoaded = true;	// it is
	}
	
	public static void savePrefs(){
		PlayerPrefs.SetInt("swap",swap?1:0);
		PlayerPrefs.SetInt("music",music?1:0);
		PlayerPrefs.SetInt("sound",sound?1:0);
		PlayerPrefs.SetInt("time",time);
		PlayerPrefs.SetInt("goal",goal);
		PlayerPrefs.SetInt("diff",diff);
		PlayerPrefs.Save();
	}
	
public static void resetPrefs(){
		PlayerPrefs.SetInt("swap",0);
		PlayerPrefs.SetInt("music",1);
		PlayerPrefs.SetInt("sound",1);
		PlayerPrefs.SetInt("time",0);
		PlayerPrefs.SetInt("goal",0);
		PlayerPrefs.SetInt("diff",0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Only modes 0 and 1 reload prefs; survival and mission use whatever swap value was loaded
	/// last. Mode 3 leaves j1 and j2 as they were, and any other mode only clears the assignment
	/// flags.
	/// </summary>
	public static void setMode(){ // players 1 and 2 player initial team
		aej1 = false;
		aej2 = false;
		switch (mode){
			case 0: // Cpu vs Cpu
				setPrefs();
				j1 = true;
				j2 = true;
			break;
			case 1: // player vs cpu
				setPrefs();
				if(swap){ //swap player one
					j1 = false;
					j2 = true;
				}else{
					j1 = true;
					j2 = false;
				}
			break;
			// The human side follows swap, and the other side's team becomes maxej, the survival
			// slot; goal and time drop to 0 and the level restarts at 1.
			case 2: // survival
				if(swap){ //swap player one
					j1 = false;
					j2 = true;
					ej1 = maxej;
				}else{
					j1 = true;
					j2 = false;
					ej2 = maxej;
				}
				goal = 0;
				time = 0;
				level = 1;
			break;
			case 3: // mission
				goal = 0;
				time = 0;
				level = 1;
			break;
		}
	}
	
	/// <summary>
	/// Returns a boxed int, so callers must unbox it. Random.Range with int bounds excludes the
	/// upper one, so each unlocked index below maxej is equally likely; with none unlocked,
	/// indexing the empty list throws.
	/// </summary>
	public static object getRandomTeam(){
		ArrayList list = new ArrayList();
		for(var i = 0; i < maxej; i++){
			if(unlocked[i]){
				list.Add(i);
			}
		}
		return list[Random.Range(0, list.Count)];
	}
	
	
	// game center -----------------
	
public static bool startUpOnlineAchievements(){
		// auth changes only inside the login callback, so the method returns true only when that
		// callback has already run with success before Authenticate returns; the completion banner
		// stays hidden until the callback turns it back on.
		bool auth = false;
		
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(false);
		Social.localUser.Authenticate(success => {
            if (success)
            {
			gameCenterLogged = true;
                Debug.Log("Autenticated.");
				recheckAllOnlineAchievements(); // load achievements
				auth = true;
            }
            else
            {
			gameCenterLogged = false;
                Debug.Log("Failed to authenticate");
            }
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
        });
		
		return auth;
	}
	
	public static void recheckAllOnlineAchievements(){
		bool exe = false;
		// With exe true, each ternary below sends the second, uppercase identifier.
		exe = true;
		float best;
		float count;
		
		int record = refreshRecords();
		// Progress is a percentage: a record of 2 reports 66.7 here, while an unlocked achievement
		// reports 100.
		best = record*1.0f;
		bool[] unlocks = achievements.calcUnlocked();
		
		if(unlocks[(int)OPTIONS.Medieval])Social.ReportProgress(!exe?"medieval_unlock":"MEDIEVAL_ACHIEVEMENT_ID", 100, success=>{});
		if(unlocks[(int)OPTIONS.Necrolytes])Social.ReportProgress(!exe?"necro_unlock":"NECRO_ACHIEVEMENT_ID", 100, success=>{});
		if(unlocks[(int)OPTIONS.Orient]){Social.ReportProgress(!exe?"edo_unlock":"EDO_ACHIEVEMENT_ID", 100, success=>{});}
		else Social.ReportProgress(!exe?"edo_unlock":"EDO_ACHIEVEMENT_ID",best*100/3.0f, success=>{});
		// Locked achievements report count*100/target: two hard wins give 2*100/5 = 40. A count
		// beyond its target while still locked reports more than 100; the targets match those in
		// achProgressString.
		if(unlocks[(int)OPTIONS.Ancient]){ Social.ReportProgress(!exe?"greco_unlock":"GRECO_ACHIEVEMENT_ID", 100, success=>{});}
		else {count = stats[(int)STATS.hard_won]*1.0f;Social.ReportProgress(!exe?"greco_unlock":"GRECO_ACHIEVEMENT_ID", count*100/5.0f, success=>{});}
		if(unlocks[(int)OPTIONS.Future]){ Social.ReportProgress(!exe?"future_unlock":"FUTURE_ACHIEVEMENT_ID",100, success=>{});}
		else {count = stats[(int)STATS.multi_played]*1.0f;Social.ReportProgress(!exe?"future_unlock":"FUTURE_ACHIEVEMENT_ID",count*100/20.0f, success=>{});}
		if(unlocks[(int)OPTIONS.Mercenaries]){ Social.ReportProgress(!exe?"mercs_unlock":"MERCS_ACHIEVEMENT_ID", 100, success=>{});}
		else Social.ReportProgress(!exe?"mercs_unlock":"MERCS_ACHIEVEMENT_ID",best*100/10.0f, success=>{});
		if(unlocks[(int)OPTIONS.Gangsters]){ Social.ReportProgress(!exe?"gang_unlock":"GANG_ACHIEVEMENT_ID", 100, success=>{});}
		else{
		// Wins on every difficulty add up: 3 easy, 4 medium and 1 hard give 8, reported as 80.
		int wins = stats[(int)STATS.hard_won]+stats[(int)STATS.medium_won]+stats[(int)STATS.easy_won];
		count = wins*1.0f;
		Social.ReportProgress(!exe?"gang_unlock":"GANG_ACHIEVEMENT_ID",count*100/10.0f, success=>{});
		}
		if(unlocks[(int)OPTIONS.Pirates]){ Social.ReportProgress(!exe?"pirate_unlock":"PIRATE_ACHIEVEMENT_ID", 100, success=>{});}
		else {count = skullCount()*1.0f;Social.ReportProgress(!exe?"pirate_unlock":"PIRATE_ACHIEVEMENT_ID", count*100/10.0f, success=>{});}
		
		Social.ReportScore(record,!exe?"survival_general":"SURVIVAL_LEADERBOARD_ID", success => {});
	}
	
	/// <summary>
	/// Ids 0 to 3 show fixed text, ids 4 to 9 show count and target, and any other id returns an
	/// empty string.
	/// </summary>
	public static string achProgressString(int id){
		string progress = string.Empty;
		int record = refreshRecords();
		switch (id){
			case 0:progress="0/0";break;
			case 1:progress="0/0";break;
			case 2:progress="0/1";break;
			case 3:progress="0/1";break;
			case 4:progress = record + "/3";break; // for that record var refreshRecords is not doing unnecessary checks twice
			case 5:progress = stats[(int)STATS.hard_won] +"/5";break;
			case 6:progress = stats[(int)STATS.multi_played] +"/20";break;
			case 7:progress = record+"/10";break;
			case 8:progress = (stats[(int)STATS.hard_won]+stats[(int)STATS.medium_won]+stats[(int)STATS.easy_won]) +"/10";break;
			case 9:progress = (skullCount())+"/10";break;
		}
		return progress;
	}
	
}
