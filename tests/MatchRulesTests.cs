/*
 * Plays matches through the Game helpers and checks score, clock, end screens, saved progress and
 * the computer players' choices. Each test restarts the process-wide state with Game.New or
 * Game.Start and loads a level. It then advances frames, sets marker or statics fields directly,
 * and reads back the marker, statics, PlayerPrefs and the host's recorded events and GUI calls.
 * Until counts 30 frames per second. Get and Set reach private fields by reflection, so the
 * computer's timers and cooldowns can be forced to known values.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;

// Score, clock and end of match (marker), the stats and skulls at a match's end, and the computer players.
public class MatchRulesTests {
	/// <summary>
	/// Live uses First, so this throws when no object named points is live; call it only after a
	/// match has loaded.
	/// </summary>
	static marker Points() { return Live("points").GetComponent<marker>(); }
	/// <summary>
	/// GetComponent gives null when the scripts object lacks T, so a wrong type fails at the
	/// caller's first member access.
	/// </summary>
	static T Scripts<T>() where T : Component { return Live("scripts").GetComponent<T>(); }
	/// <summary>
	/// Keeps call order, so tests can compare a run of textures with SkipWhile and Take.
	/// </summary>
	static string[] Drawn() { return Host.Gui.Where(g => g.what == "DrawTexture").Select(g => g.content).ToArray(); }
	/// <summary>
	/// Stops at done or after seconds*30 frames (about 63 for 2.1 s). A timeout passes silently, so
	/// callers assert the condition afterwards.
	/// </summary>
	static void Until(System.Func<bool> done, float seconds) { for (int i = 0; i < seconds * 30 && !done(); i++) Frame(); }
	/// <summary>
	/// GetField returns null for a wrong name or an inherited private field, and GetValue on that
	/// null throws NullReferenceException.
	/// </summary>
	static object Get(object o, string field) { return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
	static void Set(object o, string field, object v) { o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v); }

	// Something standing at a laneblocker's spot, as a unit just spawned there.
	static void Wall(laneblocker b) { new GameObject("wall").AddComponent<BoxCollider>().transform.position = b.transform.position + Vector3.up * 0.5f; }

	[Fact]
	public void UnitsGettingThroughScoreTheClockEndsTheMatchOnTheGameOverScreenThenTeams() {
		// New and Load are used instead of Start so that ej1 is set before setMode and Load run.
		Game.New();
		statics.ej1 = 1; statics.mode = 0; statics.setMode();
		Host.Load("dist");
		Host.Run(3.2f);
		Input.SetTouch(1, new Vector2(36 + 76.8f, 36)); Frame(); Input.LiftTouch(1); Frame(); // side one's skater
		Game.Click(200, 400);
		GameObject skater = Units("0").Single();
		Assert.Equal("skater(Clone)", skater.name);
		skater.transform.position = new Vector3(9.5f, 0.54f, 3); // most of its walk done
		Host.Run(1);
		// A destroyed Unity object converts to false, so this checks that the skater left play on
		// reaching the end.
		Assert.False(skater);
		marker points = Points();
		Assert.Equal((1, 0, false), (points.p1, points.p2, points.gameover));
		// The first three digit textures drawn are 1, the score separator and 0: a 1–0 score.
		Assert.Equal(new[] { "nums[1]", "nums[10]", "nums[0]" }, Drawn().Where(d => d.StartsWith("nums[")).Take(3));

		// Putting the clock at 0:02 makes time run out inside the 2.1 s wait below.
		points.m = 0; points.s = 2;
		Until(() => points.gameover, 2.1f);
		// The clock stops at 0:00 with side one ahead, and win stays false. The goal test sees it
		// true when side two leads.
		Assert.Equal((0, 0, false), (points.m, points.s, statics.win));
		Frame();
		Assert.Contains("points.go", Drawn());
		Assert.DoesNotContain("button", Drawn());
		// The end screen keeps the level for a while: it is still dist after 4.8 s and teams after
		// 0.3 s more.
		Host.Run(4.8f);
		Assert.Equal("dist", Application.loadedLevelName);
		Host.Run(0.3f);
		Assert.Equal("teams", Application.loadedLevelName);
		// Host.Errors counts errors the host recorded, and every test ends by requiring none.
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AMatchsEndCountsTheStatsKeepsTheUnlocksAndLogsItASkullPickedOnTheWay() {
		Game.Start("dist", 1);
		Frame();
		GameObject skull = Live("goldenSkull");
		// Clicking the skull's spot picks it up at once: it is hidden, its collider is off, and
		// skull0 is saved as 1.
		Game.Click(160, 464);
		Assert.False(skull.GetComponent<Renderer>().enabled || skull.GetComponent<Collider>().enabled);
		Assert.Equal((true, 1), (statics.skulls[0], PlayerPrefs.GetInt("skull0")));
		Assert.Contains(Drawn(), d => d.StartsWith("goldenSkull.tex["));
		// The skull object itself is destroyed only after a few more seconds.
		Host.Run(3);
		Assert.False(skull);

		marker points = Points();
		points.goal = 1;
		// Clearing the events lets the searches below see only what the match's end logs and
		// loads.
		Host.Events.Clear();
		points.gameObject.SendMessage("one", false); // side one's unit through, as general.vanish sends it
		Assert.True(points.gameover);
		Host.Run(5.1f);
		Assert.Equal("teams", Application.loadedLevelName);
		Assert.Equal(new[] { 0, 0, 1, 1, 0, 0, 0 }, statics.stats); // level 7, the second single level: played and won
		Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, statics.unlocked.Length).Where(i => statics.unlocked[i]));
		Assert.True(statics.achievement.notify);
		Assert.Equal((1, 1), (PlayerPrefs.GetInt("stats2"), PlayerPrefs.GetInt("stats3")));
		int logged = Host.Events.FindIndex(e => e.StartsWith("log ") && e.EndsWith("_single 9_5 0"));
		// The range runs from 0 to the index of the teams load, so the log must come before that
		// load, and a missing log (-1) also fails.
		Assert.InRange(logged, 0, Host.Events.IndexOf("load teams"));
		Assert.DoesNotContain(Host.Events, e => e.Contains("uthenticate")); // not signed in: nothing reported online
		Assert.Equal(0, Host.Errors);

		// Restarting over the same data folder resets the statics and reads the saved progress
		// back, so the stat, unlock and skull are kept.
		Game.New(Game.Data);
		Assert.Equal((1, true, true), (statics.stats[3], statics.unlocked[2], statics.skulls[0]));
	}

	[Fact]
	public void TheGoalEndsTheMatchForTheSideReachingItAndTestModeTalliesAndReplays() {
		Game.Start("dist", 0);
		Frame();
		marker points = Points();
		// A dist match's goal starts at 25; it is lowered to 3 so a few points end it.
		Assert.Equal(25, points.goal);
		points.goal = 3;
		// With handicap2 at 2, one side-two point moves p2 from 0 to 2.
		statics.handicap2 = 2;
		points.one(false); points.one(true);
		Assert.Equal((1, 2, false), (points.p1, points.p2, points.gameover));
		// p2 goes from 2 to 4, past the goal of 3, and ends the match. The one(false) after that
		// leaves p1 at 1, so points after the end are not counted.
		points.one(true);
		points.one(false);
		Assert.Equal((1, 4, true, true), (points.p1, points.p2, points.gameover, statics.win));

		Game.Start("dist", 0);
		// Test mode is set after Start but before the first frame, so the match runs with it on.
		statics.test = true;
		Frame();
		points = Points();
		points.goal = 1;
		points.one(false);
		// In test mode the point is also tallied in tp1.
		Assert.Equal((1, 0, false), (statics.tp1, statics.tp2, statics.win));
		Host.Events.Clear();
		Host.Run(5.1f);
		// After the end, testW[5] holds the win and ej2 becomes 6. The level then reloads as dist,
		// with no load of teams.
		Assert.Equal((1, 0, 6), (statics.testW[5], statics.testL[5], statics.ej2));
		Assert.Equal(1, statics.stats[6]);
		Assert.Contains("load dist", Host.Events);
		Assert.DoesNotContain("load teams", Host.Events);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheClockTicksAtOnceThenEachSecondWhileTimeRunsAndATieGoesToSuddenDeath() {
		Game.Start("dist", 0);
		// Clock setting 1 gives a 5:00 clock that stays still until points.started is set.
		statics.time = 1;
		Frame();
		marker points = Points();
		Assert.Equal((5, 0, false), (points.m, points.s, points.started));
		Until(() => points.started, 3.5f);
		// On starting, the clock drops at once to 4:59.
		Assert.Equal((4, 59), (points.m, points.s));
		// One second later it ticks: still 59 after 0.9 s, 58 after 1.1 s.
		Host.Run(0.9f);
		Assert.Equal(59, points.s);
		Host.Run(0.2f);
		Assert.Equal(58, points.s);
		// With timeScale at 0, two seconds of frames leave the clock at 58.
		Time.timeScale = 0;
		Host.Run(2);
		Assert.Equal(58, points.s);
		Time.timeScale = 1;

		// From 0:01 with the score tied at 0–0, time running out gives sudden death instead of
		// game over.
		points.m = 0; points.s = 1;
		Host.Run(1.1f);
		Assert.Equal((true, false, 0), (points.sudden, points.gameover, points.s));
		Assert.Contains("sudden", Drawn());
		Assert.DoesNotContain("nums[10]", Drawn()); // score hidden
		Assert.DoesNotContain("nums[11]", Drawn()); // clock hidden
		// In sudden death the next point ends the match, and side two scoring sets win.
		points.one(true);
		Frame();
		Assert.Equal((1, true, true), (points.p2, points.gameover, statics.win));
		Assert.DoesNotContain("sudden", Drawn());
		Assert.Contains("points.go", Drawn());

		Game.Start("dist", 0);
		// Clock setting 3 never starts the clock and draws no clock separator.
		statics.time = 3; // untimed
		Host.Run(3.5f);
		Assert.False(Points().started);
		Assert.DoesNotContain("nums[11]", Drawn());
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ASurvivalWinKeepsTheRecordAndLoadsTheNextLevelALossLeavesForTeams() {
		Game.Start("dist", 2);
		Frame();
		// A survival start puts level 1 against a computer side two.
		Assert.Equal((1, true, false, true), (statics.level, statics.j1, statics.j2, statics.aej2));
		marker points = Points();
		points.goal = 1;
		points.one(false);
		// A win at level 1 sets lastLevel 1, advances level to 2, and stores 1 both in
		// survivalR[9] and in the survival9 pref, marking a new record.
		Assert.Equal((1, 2, 1, true), (statics.lastLevel, statics.level, statics.survivalR[9], statics.newRecord));
		Assert.Equal(1, PlayerPrefs.GetInt("survival9"));
		Frame();
		// The victory screen draws its textures in this order, ending with the save-and-exit and
		// continue buttons.
		Assert.Equal(new[] { "victory", "level", "points.nums[1]", "ranks[0]", "save_exit", "continu" }, Drawn().SkipWhile(d => d != "victory"));
		// The level number is drawn yellow here, with newRecord set.
		Assert.Equal(Color.yellow, Host.Gui.First(g => g.content == "points.nums[1]").color);
		Host.Run(5.2f);
		Assert.Equal("dist", Application.loadedLevelName);
		Host.Events.Clear();
		// Continue reloads dist exactly once.
		Game.Click(Game.GuiFind("continu"));
		Frame();
		Assert.Equal(new[] { "load dist" }, Host.Events.Where(e => e.StartsWith("load ")));
		Frame();

		points = Points();
		Assert.False(points.gameover);
		points.goal = 1;
		points.one(true);
		// The loss leaves lastLevel and the record at 1, while level reads 3.
		Assert.Equal((1, 3, 1), (statics.lastLevel, statics.level, statics.survivalR[9]));
		Frame();
		// The loss screen offers only exit_, and the click logs the run and returns to teams.
		Assert.Equal(new[] { "points.go", "level", "points.nums[1]", "ranks[0]", "exit_" }, Drawn().SkipWhile(d => d != "points.go"));
		Host.Events.Clear();
		Game.Click(Game.GuiFind("exit_"));
		Frame();
		Assert.Contains(Host.Events, e => e.StartsWith("log ") && e.EndsWith("_survival 1_9 0"));
		Assert.Equal("teams", Application.loadedLevelName);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ComputerPlayersWaitLessEachLevelPickReadyUnitsAndOnlyOpenLanes() {
		Game.Start("dist", 1);
		Frame();
		interface2 ai = Scripts<interface2>();
		// The computer's wait range shrinks as the level rises: from 4.5–7.83 s at level 0 to
		// about 0.001 s at level 35.
		foreach (var (level, min, max) in new[] { (0, 4.5, 7.833333), (7, 1.437844, 2.502914), (35, 0.000613, 0.001067) }) {
			statics.level = level;
			ai.levelizeIA();
			// The third argument compares to 5 decimal places.
			Assert.Equal(min, (float)Get(ai, "IADizzyMinTime"), 5);
			Assert.Equal(max, (float)Get(ai, "IADizzyMaxTime"), 5);
		}

		Random.seed = 1;
		// Only types whose timer is exactly 0 are picked. Side one's zeros are at 1 and 3 (0.5
		// does not count). Side two's only zero is at 2.
		Set(ai, "times", new float[] { 3, 0, 2, 0, 0.5f });
		Set(ai, "times2", new float[] { 1, 1, 0, 1, 1 });
		Assert.Equal(new[] { 1, 3 }, Enumerable.Range(0, 30).Select(_ => ai.chooseUnit(false)).Distinct().OrderBy(u => u));
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, 10).Select(_ => ai.chooseUnit(true)).Distinct());
		Set(ai, "times2", new float[] { 1, 1, 0.1f, 1, 1 });
		// Once side two's last zero becomes 0.1, no type is ready and -1 comes back.
		Assert.Equal(-1, ai.chooseUnit(true));

		// side one's lane scores 1 + enemy/(n+1) - own/(n+1): 1.67, 1, 1, 1.5; side two's: 0.33, 1, 1, 0.5
		ai.living = new[] { 0, 0, 0, 0 };
		ai.living2 = new[] { 2, 0, 0, 1 };
		// Thirty draws with the seed fixed reveal every lane a tie can yield.
		int[] Lanes(bool two) { return Enumerable.Range(0, 30).Select(_ => (int)ai.chooseLane(two, 0)).Distinct().OrderBy(l => l).ToArray(); }
		// Lane 0 has side one's highest score (1.67). Walling it moves the pick to lane 3 (1.5),
		// then to the 1/2 tie, then to -1 when all four are walled.
		Assert.Equal(new[] { 0 }, Lanes(false));
		Wall(ai.blocks[0]);
		Assert.Equal(new[] { 3 }, Lanes(false));
		Wall(ai.blocks[3]);
		Assert.Equal(new[] { 1, 2 }, Lanes(false));
		Wall(ai.blocks[1]); Wall(ai.blocks[2]);
		Assert.Equal(new[] { -1 }, Lanes(false));
		// Side two checks its own blockers, which are still open: its best lanes are the tied 1
		// and 2, and walling blocks2[1] leaves lane 2.
		Assert.Equal(new[] { 1, 2 }, Lanes(true));
		Wall(ai.blocks2[1]);
		Assert.Equal(new[] { 2 }, Lanes(true));

		// the charge match's computer waits 4/(level+2) to 15/(level+2)
		Game.Start("charge", 1);
		Frame();
		interface3 charge = Scripts<interface3>();
		foreach (var (level, min, max) in new[] { (0, 2.0, 7.5), (8, 0.4, 1.5) }) {
			statics.level = level;
			charge.levelizeIA();
			Assert.Equal(min, (float)Get(charge, "IADizzyMinTime"), 5);
			Assert.Equal(max, (float)Get(charge, "IADizzyMaxTime"), 5);
		}

		// the squad match's computer places a type only off its 5 s cooldown and with room for a whole squad
		Game.Start("squads", 1);
		Frame();
		interfacee squads = Scripts<interfacee>();
		// Type 1 is 0.1 short of 5 and is refused. Type 2 has 2 living plus a squad of 3, which
		// makes 5 and is allowed. Type 3 would reach 6 and is refused.
		Set(squads, "ej2", new float[] { 5, 4.9f, 5, 5, 5 });
		squads.living2 = new[] { 0, 0, 2, 3, 0 }; // greco: five of a type at most, three a squad
		Assert.Equal(new[] { true, false, true, false, true }, Enumerable.Range(0, 5).Select(k => squads.check(k, true)));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ADistMatchTakesItsArmiesFromTheObjectAndSpawns() {
		Game.Start("dist", 0);
		Host.Run(3.2f);
		// The dist interface reads its armies from the same gameStatics component on the scripts
		// object.
		Assert.Same(Scripts<gameStatics>(), Scripts<interface2>().data);
		Game.Click(200, 240);
		// A click at screen y 240 places side one's unit at z -1.
		Assert.Equal(-1f, Units("0").Single().transform.position.z);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheComputerKeepsSpawningWhileItsBestLaneZeroIsBlocked() {
		Random.seed = 4;
		Game.Start("dist", 1);
		Frame();
		interface2 ui = Scripts<interface2>();
		// With side two's lane 0 walled, and that lane made its best, the computer must spawn
		// elsewhere and not stop.
		Wall(ui.blocks2[0]);
		ui.living[0] = 3; // side one's units on lane 0 make it side two's best lane
		Host.Run(7);
		GameObject[] two = Units("1");
		Assert.NotEmpty(two);
		// Lane 0 stands at z 3, so no side-two unit may be found there.
		Assert.All(two, u => Assert.NotEqual(3f, u.transform.position.z));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheSquadComputerPlacesSquadsForEitherSide() {
		Random.seed = 2;
		Game.New();
		statics.mode = 1; statics.setMode();
		// With both sides computer-played, the squad computer places squads for side one as well
		// as side two.
		statics.j1 = false; statics.j2 = false;
		Host.Load("squads");
		Host.Run(4.8f);
		// No squads by 4.8 s, and some on both sides by 6.3 s.
		Assert.Empty(Units("0").Concat(Units("1")));
		Host.Run(1.5f);
		foreach (string side in new[] { "0", "1" }) {
			GameObject[] units = Units(side);
			Assert.NotEmpty(units);
			foreach (GameObject u in units) {
				Vector3 at = u.transform.parent.position;
				// Each unit sits alone under a parent at x 0, y 0.54, on one of the lanes' z
				// values.
				Assert.Equal((1, 0f, 0.54f), (u.transform.parent.childCount, at.x, at.y));
				Assert.Contains(at.z, Example.Levels.LaneZ);
				// Side two's units are inverted.
				Assert.Equal(side == "1", u.GetComponent<general>().invert);
				Assert.True(u.GetComponent<movement>().enabled);
			}
		}
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void SideTwosTouchFrameRunsWithNoSquadDraggedAndItsDropPlacesALegion() {
		Game.Start("squads", 0);
		Host.Run(6);
		Assert.Equal(0, Host.Errors);
		// Touch 2 presses side two's squad button at (767, 33), drags to (600, 240) and lifts,
		// which places a squad of three at (5, 0.54, -1).
		Input.SetTouch(2, new Vector2(767, 33)); Frame();
		Input.SetTouch(2, new Vector2(600, 240)); Frame();
		Input.LiftTouch(2); Frame();
		GameObject[] two = Units("1");
		Assert.Equal(3, two.Length);
		Assert.Equal(new Vector3(5, 0.54f, -1), two[0].transform.parent.position);
		Input.SetTouch(2, new Vector2(767, 33)); Frame();   // the same button, while it cools down
		// Pressing during the cooldown creates no carried (Untagged) unit.
		Assert.DoesNotContain(Host.Live, g => g.tag == "Untagged" && g.GetComponent<general>() != null);
		Host.Run(0.5f);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ASquadLiftedOffTheLanesOrOnTheCancelStripIsDestroyedNotPlaced() {
		Game.Start("squads", 0);
		Host.Run(6);
		Input.SetTouch(1, new Vector2(33, 33)); Frame();   // squad button 0
		Input.SetTouch(1, new Vector2(200, 320)); Frame(); // over lane 1
		Input.SetTouch(1, new Vector2(33, 33)); Frame();   // back onto the cancel strip
		// Lifting over the cancel strip destroys the carried squad and counts nothing.
		Input.LiftTouch(1); Frame();
		Assert.DoesNotContain(Host.Live, g => g.name == "pirate(Clone)");
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Scripts<interfacee>().living);
		Scripts<interfacee>().bars[3].position = new Vector3(-5, -0.5f, -6);   // a lane under the cancel strip
		Input.SetTouch(1, new Vector2(33, 33)); Frame();
		Input.SetTouch(1, new Vector2(200, 320)); Frame();
		// y 40 is still on the cancel strip, so lifting there destroys the squad even with a lane
		// moved under it.
		Input.SetTouch(1, new Vector2(33, 40)); Frame();
		Input.LiftTouch(1); Frame();
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, Scripts<interfacee>().living);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheSquadMatchCountsEachTypesLivingUnitsFromPlacementToTheGoal() {
		Game.Start("squads", 0);
		Host.Run(6);
		interfacee squads = Scripts<interfacee>();
		Input.SetTouch(2, new Vector2(767, 33)); Frame();
		Input.SetTouch(2, new Vector2(600, 240)); Frame();
		Input.LiftTouch(2); Frame();
		// Placing a squad of three adds 3 to its type's count at once.
		Assert.Equal(new[] { 3, 0, 0, 0, 0 }, squads.living2);
		// Waits up to 60 s for the squad to leave play; each unit's exit takes its count back down
		// to 0.
		Until(() => Units("1").Length == 0, 60);
		Assert.Equal(new[] { 0, 0, 0, 0, 0 }, squads.living2);
		Assert.Equal(0, Host.Errors);
	}
}
