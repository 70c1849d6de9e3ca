/*
 * Plays each kind of level from a fresh start and checks what happens in it. Input comes as
 * simulated touches, clicks and key presses. The tests read back spawned units, the GUI calls of
 * the last frame and the host's sound events. Touch 1 is side one's finger: Pick leaves it held on
 * a unit button and Drop drags it to a lane bar and lifts it, so Drop follows Pick. Random.seed is
 * fixed before each level loads, so random draws come out the same on every run.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The matches and what acts in them (the match, charge bars, squads, tutorial, minigame, units' parts, dressing), each run from the start.
public class MatchTests {
	/// <summary>
	/// Screen y of side one's four lane bars, top first. A unit dropped on lane 0 stands at z 3,
	/// and one dropped on lane 1 at z 1.
	/// </summary>
	static readonly float[] LaneY = { 400, 320, 240, 160 };

	// Touch unit button u (one human: x 184 + 108 u, y 44).
	static void Pick(int u) { Input.SetTouch(1, new Vector2(184 + 108 * u, 44)); Frame(); }

	// Drag the touch on to lane `lane`'s bar of side one and lift it there.
	static void Drop(int lane) { Input.SetTouch(1, new Vector2(200, LaneY[lane])); Frame(); Input.LiftTouch(1); Frame(); }

	// The tutorial's arrow: the only GUI Button of the last frame.
	static void Next() {
		// GUI rects count y down from the top, and the mouse counts up from the bottom, hence
		// Screen.height minus the rect's centre. Last throws if no Button was drawn.
		Rect r = Host.Gui.Last(g => g.what == "Button").rect;
		Game.Click(r.center.x, Screen.height - r.center.y);
		Frame();
	}

	/// <summary>
	/// Matches any GUI content of the last frame, text or texture name.
	/// </summary>
	static bool Drawn(string tex) { return Host.Gui.Any(g => g.content == tex); }

	/// <summary>
	/// Sound events end with the clip's name, and the search covers every event since the log was
	/// last cleared.
	/// </summary>
	static bool Sounded(string clip) { return Host.Events.Any(e => e.StartsWith("sound ") && e.EndsWith(" " + clip)); }

	[Fact]
	public void MatchSpawnsAfterCooldownRefusesABlockedLaneFacesTheComputerAndPauses() {
		Random.seed = 3;
		Game.Start("dist", 1);
		Host.Run(4);
		Assert.True(Sounded("startBeep") && Sounded("startBleep"));
		Pick(3); Input.LiftTouch(1); Frame();              // the cannon: 7 s cooldown from the start
		// A click during the cannon's cooldown spawns nothing.
		Game.Click(200, LaneY[1]);
		Assert.Empty(Units("0"));
		Host.Run(3.5f);
		// 7.5 s after the start, the cooldown is over and the cannon lands on lane 1, at z 1.
		Game.Click(200, LaneY[1]);
		GameObject cannon = Units("0").Single();
		Assert.Equal(("cannon(Clone)", 1f), (cannon.name, cannon.transform.position.z));
		Pick(1); Input.LiftTouch(1); Frame();              // the gunner, onto the lane the cannon still blocks
		// The lane is still blocked by the cannon, so the gunner is refused there and its block
		// label shows.
		Game.Click(200, LaneY[1]);
		Assert.Single(Units("0"));
		Assert.True(Live("label1").GetComponent<Renderer>().material.color.a > 0.5f);
		Game.Click(200, LaneY[0]);
		Assert.Equal(3f, Units("0").Single(u => u.name == "gunner(Clone)").transform.position.z);
		Assert.NotEmpty(Units("1"));
		Assert.True(Drawn("nums[10]") && Drawn("nums[11]")); // score and clock separators

		marker points = Live("points").GetComponent<marker>();
		// Escape pauses: timeScale goes to 0 and the clock holds for 2 s. A second Escape resumes
		// it.
		Input.PressKey(KeyCode.Escape); Frame();
		int s = points.s;
		Host.Run(2);
		Assert.Equal((0f, s), (Time.timeScale, points.s));
		Input.PressKey(KeyCode.Escape); Host.Run(2);
		Assert.NotEqual(s, points.s);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ChargeMatchChargesTheHeldLaneAndSpawnsOnBothSides() {
		Random.seed = 3;
		Game.Start("charge", 1);
		Host.Run(4);
		Pick(1); Input.LiftTouch(1); Frame();              // the gunner: 2 s to charge
		interface3 c = Live("scripts").GetComponent<interface3>();
		// Holding touch 2 on lane 0 charges that lane's bar for the gunner.
		Input.SetTouch(2, new Vector2(200, LaneY[0]));
		Host.Run(0.5f);
		float half = c.prog3.prog;
		Host.Run(0.5f);
		Assert.InRange(half, 0.2f, c.prog3.prog - 0.2f);   // a quarter, then half of the gunner's 2 s
		Assert.Empty(Units("0"));
		float most = 0;
		// Over 4 s, records the highest point side two's bar reaches, while side one's held lane
		// spawns two gunners at z 3.
		for (int i = 0; i < 30 * 4; i++) { Frame(); most = Mathf.Max(most, c.prog4.prog); }
		Assert.Equal(2, Units("0").Count(u => u.name == "gunner(Clone)" && u.transform.position.z == 3));
		Assert.True(most > 0.5f);
		Assert.NotEmpty(Units("1"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void SquadDraggedOntoALaneIsPlacedThereAndTheComputerPlacesItsOwn() {
		Random.seed = 3;
		Game.Start("squads", 1);
		Host.Run(6);
		marker points = Live("points").GetComponent<marker>();
		// The clock counts down from the start, so after 6 s it reads the time setting's total
		// minus 6 seconds.
		Assert.Equal(statics.times[statics.time] - 6, points.m * 60 + points.s); // the clock ticks from the first frame
		Input.mousePosition = new Vector3(33, 33); Input.mouseHeld = true;   // the engine's mouse, simulated from the touch
		Input.SetTouch(1, new Vector2(33, 33)); Frame();   // squad button 0
		// A squad object appears as soon as the button is pressed.
		Assert.Single(Host.Live, g => g.name == "pirate(Clone)");
		Input.SetTouch(1, new Vector2(200, LaneY[1])); Frame();
		GameObject squad = Live("pirate(Clone)");
		Assert.Equal(("Untagged", new Vector3(-5.25f, 0.54f, 1)), (squad.tag, squad.transform.position)); // carried, snapped to a spot
		Input.LiftTouch(1); Frame();
		// Lifting over the lane places the carried squad, and it becomes side one's only unit.
		Assert.Equal(squad, Units("0").Single());
		Input.SetTouch(1, new Vector2(33, 33)); Frame();   // squad button 0 again, while it cools down
		Assert.DoesNotContain(Host.Live, g => g.tag == "Untagged" && g.GetComponent<general>() != null);
		Assert.NotEmpty(Units("1"));
		Assert.Equal(0, Host.Errors);
	}

	/// <summary>
	/// Last throws when the frame drew no tutorial label.
	/// </summary>
	static string Label() { return Host.Gui.Last(g => g.content.StartsWith("tutoLabels[")).content; }

	[Fact]
	public void TutorialStepsAdvanceByArrowAndAskedSpawnsThenLeaveForTheMenu() {
		Random.seed = 3;
		Game.Start("tutorial");
		// The long cooldown keeps the fourth unit from being placed again while the later steps
		// run.
		Live("scripts").GetComponent<gameStatics>().urban[3].GetComponent<general>().time = 60; // the tutorial's fourth unit cools down long
		Host.Run(1.5f);
		string seen = Label();
		Next(); seen += Label(); Next();
		Host.Run(4); seen += Label();
		Pick(0); Drop(1); Host.Run(12); seen += Label();
		Pick(1); Drop(1); Host.Run(25); seen += Label();
		Next(); seen += Label(); Next(); seen += Label(); Next(); seen += Label();
		Pick(2); Drop(3); Host.Run(8); seen += Label();
		Pick(3); Drop(3); Host.Run(40); seen += Label();
		Pick(4); Drop(2); Host.Run(1); seen += Label();
		// The labels seen, in order; label 6 comes second, and 10 is never shown.
		Assert.Equal(string.Concat(new[] { 0, 6, 1, 2, 3, 4, 5, 7, 8, 9, 11 }.Select(k => "tutoLabels[" + k + "]")), seen);
		// The last arrow leaves the tutorial for the menu.
		Next();
		Assert.Equal(("menu", 0), (Application.loadedLevelName, Host.Errors));
	}

	[Fact]
	public void MinigameSpawnsPropsOffTheMotosLaneAndArrowsMoveTheMoto() {
		Random.seed = 3;
		Game.Start("minigame");
		Host.Run(3.2f);
		var props = new System.Collections.Generic.Dictionary<GameObject, float>();
		for (int i = 0; i < 30 * 5; i++) {
			Frame();
			// Records each new side-two object's z when first seen over 5 s.
			foreach (GameObject g in Units("1")) if (!props.ContainsKey(g)) props[g] = g.transform.position.z;
		}
		Assert.InRange(props.Count, 4, 6);
		// No prop starts at z -1, the moto's starting lane.
		Assert.DoesNotContain(-1f, props.Values);
		Transform moto = Live("moto").transform;
		// Lanes are 2 apart: up moves the moto from -1 to 1, and two downs take it to -3.
		Input.PressKey(KeyCode.UpArrow); Host.Run(1);
		Assert.Equal(1f, moto.position.z, 2);
		Input.PressKey(KeyCode.DownArrow); Host.Run(1);
		Input.PressKey(KeyCode.DownArrow); Host.Run(1);
		Assert.Equal(-3f, moto.position.z, 2);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void UnitsPartsActInAComputerMatch() {
		Game.New();
		Random.seed = 5;
		statics.ej1 = 4; statics.ej2 = 2;
		statics.mode = 1; statics.setMode();
		statics.j1 = statics.j2 = false;
		Host.Load("dist");
		var seen = new System.Collections.Generic.HashSet<string>();
		var lane = new System.Collections.Generic.Dictionary<GameObject, float>();
		string[] parts = { "grenade(Clone)", "boulder(Clone)", "area1(Clone)", "ghurt0(Clone)", "corpse(Clone)", "lane change" };
		// Runs up to 40 s, stopping once every part has been seen.
		for (int i = 0; i < 30 * 40 && parts.Except(seen).Any(); i++) {
			Frame();
			// Only root objects are checked; ninjas are followed by their z to catch a lane
			// change.
			foreach (GameObject g in Host.Live.Where(g => g.transform.parent == null)) {
				seen.Add(g.name);
				if (g.name != "ninja(Clone)") continue;
				if (!lane.ContainsKey(g)) lane[g] = g.transform.position.z;
				else if (lane[g] != g.transform.position.z) seen.Add("lane change");
			}
		}
		// a shooter's grenade and boulder, the grenade's damage pulse, a hurt mark, a corpse, a ninja's dodge
		Assert.Empty(parts.Except(seen));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void SceneDressingActsInTheMatch() {
		Game.New();                                         // two humans who do nothing: only the dressing moves
		Random.seed = 3;
		// Fixing scenario 3 makes the ground texture ground.tex[3].
		statics.randomScenario = false; statics.scenario = 3;
		Host.Load("dist");
		Material screens = Live("screens").GetComponent<Renderer>().material;
		Texture picture = screens.mainTexture;
		Frame();
		// Each dressing script must be enabled on some live object.
		foreach (System.Type t in new[] { typeof(ground), typeof(flicker), typeof(flicker_screens), typeof(alternator), typeof(facer), typeof(steadytexts),
			typeof(renderQueue), typeof(randomTexture), typeof(randomSound), typeof(soundisabler), typeof(startBorderpositioner), typeof(guitexttest),
			typeof(blockLabel), typeof(laneblocker), typeof(musicote) })
			Assert.Contains(Host.Live, g => g.GetComponent(t) is MonoBehaviour b && b.enabled);
		Renderer lamp = Live("lamp").GetComponent<Renderer>(), flag = Live("flag").GetComponent<Renderer>();
		var lampOn = new System.Collections.Generic.HashSet<bool>();
		var flagTex = new System.Collections.Generic.HashSet<string>();
		bool lit = false, sound = false;
		// Runs up to 30 s, until the lamp has been both on and off, the flag has shown three
		// textures, and a screen has lit with an ambience sound played.
		for (int i = 0; i < 30 * 30 && !(lit && sound && lampOn.Count == 2 && flagTex.Count == 3); i++) {
			Frame();
			lampOn.Add(lamp.enabled); flagTex.Add(flag.material.mainTexture.name);
			lit |= ((Texture2D)screens.mainTexture).GetPixel(2, 3).a > 0;  // a screen of the picture lit (all blank at the start)
			sound |= Host.Events.Any(e => e.StartsWith("sound ambience ambience.clips["));
		}
		Assert.Equal(2, lampOn.Count);
		Assert.Equal(new[] { "flag.tex[0]", "flag.tex[1]", "flag.tex[2]" }, flagTex.OrderBy(t => t));
		Assert.True(lit && sound);
		// The screens' texture has been replaced since loading.
		Assert.NotSame(picture, screens.mainTexture);
		Assert.StartsWith("rock.textures[", Live("rock1").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("ground.tex[3]", Live("suelo").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(3000, Live("shadows").GetComponent<Renderer>().material.renderQueue);
		Assert.Equal((-10.5f, 10.5f), (Live("border1").transform.position.x, Live("border2").transform.position.x));
		Assert.Contains(Host.Gui, g => g.what == "Label" && g.rect.x == 100 && g.rect.y == 100);
		// Turning sound off disables the ambience source within one frame.
		statics.sound = false; Frame();
		Assert.False(Live("ambience").GetComponent<AudioSource>().enabled);
		Assert.Equal(0, Host.Errors);
	}
}
