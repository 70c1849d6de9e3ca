/*
 * Tests the statics class: survival records and ranks, the unlock rules and their progress
 * strings, the random team draw, setMode, reset, the PlayerPrefs save and load, and skull picking.
 * Unlocks clears stats, survivalR, skulls and survivalRd before running one setter, so each case
 * shows what those numbers unlock on their own. Open turns a flag array into the indices that are
 * set. Game.New(data) or Game.New(Game.Data) plays the part of a restart over the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StaticsTests {
	static int[] Open(bool[] u) { return Enumerable.Range(0, u.Length).Where(i => u[i]).ToArray(); }

	// The unlocks computed from nothing but what `set` puts into the stats, records and skulls.
	static int[] Unlocks(Action set) {
		Array.Clear(statics.stats); Array.Clear(statics.survivalR); Array.Clear(statics.skulls);
		statics.survivalRd = 0;
		set();
		bool[] u = achievements.calcUnlocked();
		Assert.Equal(statics.maxej + 1, u.Length);
		return Open(u);
	}

	[Fact]
	public void RecordsPickTheFirstBestTeamAndTheRandomScoreWinsTies() {
		Game.New();
		Assert.Equal(0, statics.refreshRecords());
		Assert.Equal(-1, statics.survivalRecord);
		// The best score, 12, is shared by 6 and 8, and the first, 6, holds the record while
		// survivalRd 11 is lower. Once survivalRd reaches 12 it takes the record and no team holds
		// it, which reads -1.
		statics.survivalR[2] = 7; statics.survivalR[6] = 12; statics.survivalR[8] = 12; statics.survivalRd = 11;
		Assert.Equal(12, statics.refreshRecords());
		Assert.Equal(6, statics.survivalRecord);
		statics.survivalRd = 12;
		Assert.Equal(12, statics.refreshRecords());
		Assert.Equal(-1, statics.survivalRecord);

		int[] points = { 0, 2, 3, 9, 10, 12, 19, 20, 34, 35, 49, 50, 500 };
		// Band edges: 0 to 2 give 0, 3 to 9 give 1, 10 to 19 give 2, 20 to 34 give 3, 35 to 49
		// give 4, and 50 and up give 5.
		Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 2, 3, 3, 4, 4, 5, 5 }, points.Select(statics.getRankPoints));
		statics.survivalRd = 3;
		// Ranks come from the stored records: survivalR[2] = 7 gives 1, survivalR[6] = 12 gives 2,
		// unset 0 gives 0. maxej and -1 both take survivalRd, 3, which gives 1.
		Assert.Equal(new[] { 0, 1, 2, 1, 1 }, new[] { 0, 2, 6, statics.maxej, -1 }.Select(statics.getRank));
	}

	[Fact]
	public void UnlocksOpenAtTheirThresholds() {
		Game.New();
		Assert.Equal(new[] { 0, 1 }, Unlocks(() => { statics.stats[0] = 9; statics.stats[2] = 9; statics.stats[4] = 9; }));
		// stats[6] opens 3 from 1 and 6 from 20; 19 is still short of 6.
		Assert.Equal(new[] { 0, 1, 3 }, Unlocks(() => statics.stats[6] = 1));
		Assert.Equal(new[] { 0, 1, 3 }, Unlocks(() => statics.stats[6] = 19));
		Assert.Equal(new[] { 0, 1, 3, 6 }, Unlocks(() => statics.stats[6] = 20));
		Assert.Equal(new[] { 0, 1, 2 }, Unlocks(() => statics.stats[1] = 1));
		Assert.Equal(new[] { 0, 1, 2 }, Unlocks(() => statics.stats[3] = 1));
		Assert.Equal(new[] { 0, 1 }, Unlocks(() => statics.stats[5] = 4));
		Assert.Equal(new[] { 0, 1, 5 }, Unlocks(() => statics.stats[5] = 5));
		// 8 needs stats[1] + stats[3] + stats[5] to reach 10: 3 + 3 + 3 = 9 falls short, 3 + 3 + 4
		// = 10 reaches it.
		Assert.Equal(new[] { 0, 1, 2 }, Unlocks(() => { statics.stats[1] = 3; statics.stats[3] = 3; statics.stats[5] = 3; }));
		Assert.Equal(new[] { 0, 1, 2, 8 }, Unlocks(() => { statics.stats[1] = 3; statics.stats[3] = 3; statics.stats[5] = 4; }));
		// A survival record of 9 opens 4 and 2 does not; 7 opens once a score reaches 10, here
		// survivalRd.
		Assert.Equal(new[] { 0, 1 }, Unlocks(() => statics.survivalR[9] = 2));
		Assert.Equal(new[] { 0, 1, 4 }, Unlocks(() => statics.survivalR[9] = 9));
		Assert.Equal(new[] { 0, 1, 4, 7 }, Unlocks(() => { statics.survivalR[9] = 9; statics.survivalRd = 10; }));
		Assert.Equal(new[] { 0, 1 }, Unlocks(() => { for (int i = 1; i < 10; i++) statics.skulls[i] = true; }));
		Assert.Equal(new[] { 0, 1, 9 }, Unlocks(() => { for (int i = 0; i < 10; i++) statics.skulls[i] = true; }));
	}

	[Fact]
	public void ProgressStringsCountTowardsTheThresholds() {
		Game.New();
		statics.stats[1] = 2; statics.stats[3] = 1; statics.stats[5] = 4; statics.stats[6] = 13;
		statics.survivalR[3] = 8;
		for (int i = 0; i < 6; i++) statics.skulls[i] = true;
		// Read as count/threshold: stats[5] is 4 of 5, stats[6] 13 of 20, survivalR[3] 8 of 10, 2
		// + 1 + 4 = 7 of 10, six skulls of 10. Indices -1 and 10 give empty strings.
		Assert.Equal(new[] { "", "0/0", "0/0", "0/1", "0/1", "8/3", "4/5", "13/20", "8/10", "7/10", "6/10", "" },
			Enumerable.Range(-1, 12).Select(statics.achProgressString));
	}

	[Fact]
	public void RandomTeamDrawsEveryUnlockedTeamBelowMaxej() {
		Game.New();
		UnityEngine.Random.seed = 3;
		statics.unlocked[9] = true;
		statics.unlocked[statics.maxej] = true;
		var drawn = new SortedSet<int>();
		for (int i = 0; i < 300; i++) drawn.Add(Assert.IsType<int>(statics.getRandomTeam()));
		// maxej is unlocked but never drawn; 0 and 1 are open after Game.New.
		Assert.Equal(new[] { 0, 1, 9 }, drawn);
		statics.unlocked = new bool[statics.maxej + 1];
		statics.unlocked[statics.maxej] = true;
		Assert.ThrowsAny<ArgumentOutOfRangeException>(() => statics.getRandomTeam());
	}

	[Fact]
	public void SetModeChoosesTheHumanSidesPerMode() {
		Game.New();
		PlayerPrefs.SetInt("swap", 1); PlayerPrefs.SetInt("time", 2); PlayerPrefs.SetInt("goal", 1);
		statics.aej1 = statics.aej2 = true;
		statics.mode = 0; statics.setMode();
		// Mode 0 makes both sides human, reads swap, time and goal from PlayerPrefs, and clears
		// aej1 and aej2.
		Assert.True(statics.j1 && statics.j2 && statics.swap);
		Assert.False(statics.aej1 || statics.aej2);
		Assert.Equal((2, 1), (statics.time, statics.goal));

		statics.mode = 1; statics.setMode();
		// A stored swap of 1 puts the human on side two; a stored 0 puts the human on side one and
		// clears swap.
		Assert.Equal((false, true), (statics.j1, statics.j2));
		PlayerPrefs.SetInt("swap", 0); statics.swap = true; // player against computer reads the stored swap
		statics.setMode();
		Assert.Equal((true, false, false), (statics.j1, statics.j2, statics.swap));

		statics.ej1 = 3; statics.ej2 = 4; statics.level = 7;
		statics.mode = 2; statics.setMode();
		// Mode 2 keeps ej1, sets ej2 to maxej, zeroes goal and time, and sets level to 1. With
		// swap set, the human moves to side two and maxej to side one.
		Assert.Equal((true, false, 3, statics.maxej), (statics.j1, statics.j2, statics.ej1, statics.ej2));
		Assert.Equal((0, 0, 1), (statics.goal, statics.time, statics.level));
		statics.swap = true; statics.ej2 = 4; statics.setMode(); // survival keeps the swap in memory
		Assert.Equal((false, true, statics.maxej, 4), (statics.j1, statics.j2, statics.ej1, statics.ej2));

		statics.goal = 2; statics.time = 1; statics.level = 9;
		statics.mode = 3; statics.setMode();
		Assert.Equal((0, 0, 1), (statics.goal, statics.time, statics.level));
		Assert.Equal((false, true), (statics.j1, statics.j2));
	}

	[Fact]
	public void ResetPullsBackTeamsAboveMaxejAndRelocks() {
		Game.New();
		statics.unlocked = Enumerable.Repeat(true, statics.maxej + 1).ToArray();
		statics.ej1 = 11; statics.ej2 = 12;
		statics.mode = 2; statics.loss = true; statics.handicap1 = 2; statics.handicap2 = 3; statics.touch = false; statics.test = true;
		statics.reset();
		// Teams 11 and 12 fall back to 0 and 1, unlocks to 0 and 1, and mode, loss, handicaps,
		// touch and test to their defaults.
		Assert.Equal((0, 1), (statics.ej1, statics.ej2));
		Assert.Equal(new[] { 0, 1 }, Open(statics.unlocked));
		Assert.Equal((0, false, 1f, 1f, true, false), (statics.mode, statics.loss, statics.handicap1, statics.handicap2, statics.touch, statics.test));
		statics.ej1 = statics.ej2 = statics.maxej;
		statics.reset();
		Assert.Equal((statics.maxej, statics.maxej), (statics.ej1, statics.ej2));
	}

	[Fact]
	public void SavedProgressAndSettingsSurviveARestart() {
		Game.New();
		string data = Game.Data;
		statics.survivalR[4] = 12; statics.survivalRd = 5;
		statics.continueSurvival = true; statics.continueSurvivalLevel = 3; statics.continueSurvivalTeam = 4;
		statics.stats[1] = 1; statics.stats[6] = 20;
		statics.saveGame();
		// saveGame recomputes survivalRecord: team 4's 12 is the only record and beats survivalRd
		// 5.
		Assert.Equal(4, statics.survivalRecord);
		statics.swap = true; statics.music = false; statics.sound = false; statics.time = 2; statics.goal = 1; statics.diff = 2;
		statics.savePrefs();

		Game.New(data);
		Assert.Equal(2, PlayerPrefs.GetInt("timesPlayed"));
		Assert.Equal((12, 5, 4), (statics.survivalR[4], statics.survivalRd, statics.survivalRecord));
		Assert.Equal((true, 3, 4), (statics.continueSurvival, statics.continueSurvivalLevel, statics.continueSurvivalTeam));
		Assert.Equal(new[] { 0, 1, 0, 0, 0, 0, 20 }, statics.stats);
		Assert.Equal((true, false, false, 2, 1, 2), (statics.swap, statics.music, statics.sound, statics.time, statics.goal, statics.diff));
		// Unlocks are rebuilt on load: stats[1] = 1 opens 2, stats[6] = 20 opens 3 and 6, and
		// survivalR[4] = 12 opens 4 and, being at least 10, 7.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 6, 7 }, Open(statics.unlocked));
		Game.New(data);
		Assert.Equal(3, PlayerPrefs.GetInt("timesPlayed"));
	}

	[Fact]
	public void FirstLoadWritesDefaultsAndAMissingVersionResetsSettings() {
		Game.New();
		var keys = new Dictionary<string, int> { ["lastVersion"] = 9, ["timesPlayed"] = 1, ["swap"] = 0, ["music"] = 1, ["sound"] = 1,
			["time"] = 0, ["goal"] = 0, ["diff"] = 0, ["survivalRd"] = 0, ["continueSurvival"] = 0, ["continueSurvivalLevel"] = 1, ["continueSurvivalTeam"] = 0 };
		for (int i = 0; i < statics.maxej; i++) keys["survival" + i] = 0;
		foreach (var k in keys) Assert.Equal((k.Key, k.Value), (k.Key, PlayerPrefs.GetInt(k.Key, -5)));
		Assert.False(PlayerPrefs.HasKey("survival" + statics.maxej));
		Assert.True(statics.music && statics.sound);

		// progress saved without a version: the settings go back to the defaults, the progress stays
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("timesPlayed", 4); PlayerPrefs.SetInt("survival2", 6); PlayerPrefs.SetInt("swap", 1); PlayerPrefs.SetInt("music", 0);
		statics.reset();
		// swap goes back to false and music to true, while survivalR[2] keeps 6, timesPlayed goes
		// from 4 to 5 and lastVersion is written.
		Assert.Equal((false, true, 6, 5, 9), (statics.swap, statics.music, statics.survivalR[2], PlayerPrefs.GetInt("timesPlayed"), PlayerPrefs.GetInt("lastVersion")));

		// a version but no swap key: the settings read are written back as they are
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("lastVersion", 9); PlayerPrefs.SetInt("timesPlayed", 1); PlayerPrefs.SetInt("music", 0);
		statics.reset();
		Assert.False(statics.music);
		// The stored music 0 is kept, and the missing swap is written as 0.
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("swap", -5), PlayerPrefs.GetInt("music", -5)));
	}

	[Fact]
	public void PickedSkullsFollowStorageAndTheTenthNotifies() {
		Game.Start("menu");
		achievements a = statics.achievement;
		PlayerPrefs.SetInt("skull3", 0); // any stored value counts
		statics.skulls[5] = true;         // found in memory only: the next pick drops it
		statics.PickSkull(0);
		Assert.Equal(new[] { 0, 3 }, Open(statics.skulls));
		foreach (int i in new[] { 1, 2, 4, 5, 6, 7, 8 }) statics.PickSkull(i);
		Assert.Equal(9, statics.skullCount());
		// Nine skulls neither notify nor open 9; the tenth pick does both.
		Assert.False(a.notify || statics.unlocked[9]);
		statics.PickSkull(9);
		Assert.True(a.notify && statics.unlocked[9]);

		Game.New(Game.Data);
		Assert.Equal(10, statics.skullCount());
		Assert.True(statics.unlocked[9]);
	}
}
