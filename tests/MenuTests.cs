/*
 * Drives the menu, team choice, result, credits and jukebox levels, and the level music, through
 * simulated touches, clicks and key presses. It asserts on the statics fields, the loaded level
 * name and what Host recorded. Every test begins with Game.Start or Game.New, moves time with
 * Frame or Host.Run, and checks that Host.Errors is zero.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The menus, each run from the start through example/'s levels.
public class MenuTests {
	/// <summary>
	/// Touch 0 is down for one frame and lifted for the next, so the press and the release each
	/// arrive in a frame of their own.
	/// </summary>
	static void Tap(Vector2 p) {
		Input.SetTouch(0, p); Frame();
		Input.LiftTouch(0); Frame();
	}

	/// <summary>
	/// Only DrawTexture calls count, in recorded order, so comparisons against it are sensitive to
	/// order and duplicates.
	/// </summary>
	static string[] Drawn() { return Host.Gui.Where(g => g.what == "DrawTexture").Select(g => g.content).ToArray(); }

	[Fact]
	public void TeamChoiceAlonePicksAnUnlockedTeamSwapsSidesAndStarts() {
		Game.Start("single", 1);
		Frame();
		Tap(Game.GuiFind("icons[1]"));
		Tap(Game.GuiFind("blockIcons[2]"));
		Game.Click(Game.GuiFind("click"));
		// The expected (false, true) for j1 and j2 after the click is the swap of sides; ej1 keeps
		// the tapped team, so the blockIcons tap changed nothing.
		Assert.Equal((1, false, true), (statics.ej1, statics.j1, statics.j2));
		Game.Click(Game.GuiFind("start"));
		Host.Run(1);
		Assert.Equal("dist", Application.loadedLevelName);
		Assert.Equal(0, Host.Errors);

		Game.Start("single", 1);
		Frame();
		Game.Click(Game.GuiFind("back"));
		Assert.Equal(("menu", 0), (Application.loadedLevelName, Host.Errors));
	}

	[Fact]
	public void WithTheMouseEitherGridPicksOnlyUnlockedTeams() {
		foreach (string level in new[] { "single", "multi" }) {
			Game.Start(level, 0);
			statics.touch = false;
			Frame();
			(int, int) teams = (statics.ej1, statics.ej2);
			// Both clicks land on the locked grids, one per side, so the recorded pair must come
			// back unchanged.
			Game.Click(Game.GuiFind("blockIcons[2]"));
			Game.Click(Game.GuiFind("blockIcons2[3]"));
			Assert.Equal(teams, (statics.ej1, statics.ej2));
			Game.Click(Game.GuiFind("icons2[0]"));
			Assert.Equal((teams.Item1, 0, 0), (statics.ej1, statics.ej2, Host.Errors));
		}
	}

	[Fact]
	public void TeamChoiceForTwoStartsOnlyWithBothHoldBarsHeld() {
		Game.Start("multi", 0);
		Frame();
		statics.randomScenario = false; statics.scenario = -1; // the match's ground keeps the menu's pick
		Tap(Game.GuiFind("icons[0]"));
		Tap(Game.GuiFind("icons2[1]"));
		Vector2 hold = Game.GuiFind("hold");
		Input.SetTouch(0, hold);
		Host.Run(0.5f);
		Assert.Equal("multi", Application.loadedLevelName);
		// Mirrors the first hold point across the screen's vertical centre: at a width of 800, a
		// hold at x 100 becomes x 700.
		Input.SetTouch(1, new Vector2(Screen.width - hold.x, hold.y));
		Host.Run(1);
		Assert.Equal("dist", Application.loadedLevelName);
		Assert.Equal((0, 1), (statics.ej1, statics.ej2));
		Assert.InRange(statics.scenario, 0, 3);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ResultScreenDrawsTheWinnersArmyAndOkGoesToTheMenu() {
		foreach (bool win in new[] { true, false }) {
			Game.New();
			statics.win = win; statics.ej1 = 3; statics.ej2 = 5;
			statics.playingCont = false; // as a match leaves it
			Host.Load("teams");
			Frame();
			// A win draws side two's army, icons2 at ej2 = 5, then tex2; a loss draws icons1 at
			// ej1 = 3, then tex; ok comes last either way.
			Assert.Equal(win ? new[] { "icons2[5]", "tex2", "ok" } : new[] { "icons1[3]", "tex", "ok" }, Drawn());
			Game.Click(Game.GuiFind("ok"));
			Assert.Equal(("menu", 0), (Application.loadedLevelName, Host.Errors));
		}
	}

	[Fact]
	public void ASkullPickedInAMatchStaysPickedAfterARestart() {
		Game.Start("dist");
		Frame();
		GameObject skull = Live("goldenSkull");
		Game.Click(Camera.main.WorldToScreenPoint(skull.transform.position));
		Assert.True(statics.skulls[0]);

		// Restarting from Game.Data keeps the pick in statics, and dist then loads without the
		// skull.
		Game.New(Game.Data);
		Assert.Equal((true, 1), (statics.skulls[0], statics.skullCount()));
		Host.Load("dist");
		Frame();
		Assert.DoesNotContain(Host.Live, g => g.name == "goldenSkull");
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void CreditsSpreadTheDevelopersRevealTheLastAndFadeBackToTheMenu() {
		Game.Start("credits");
		Frame();
		Transform center = Live("center2").transform;
		Transform[] devs = Enumerable.Range(0, 4).Select(i => Live("dev" + i).transform).ToArray();
		Assert.All(devs, d => Assert.Same(center, d.parent));
		// Rounded z angles are taken mod 360 and sorted, so the four developers may sit around
		// center2 in any order.
		Assert.Equal(new[] { 0, 90, 180, 270 }, devs.Select(d => (int)Mathf.Round(d.eulerAngles.z) % 360).OrderBy(a => a));
		Renderer[] last = devs[3].FindChild("graph").Cast<Transform>().Select(t => t.renderer).ToArray();
		Assert.Equal(2, last.Length);
		Assert.All(last, r => Assert.False(r.enabled));
		Host.Run(15.1f);
		Assert.All(last, r => Assert.True(r.enabled));
		Assert.True(Live("last2").GetComponent<Renderer>().enabled);

		Game.Click(Game.GuiFind("back_arrow"));
		// After 0.5 s the level is still credits and draws bye; 0.6 s more, 1.1 s in all, reaches
		// the menu.
		Host.Run(0.5f);
		Assert.Equal("credits", Application.loadedLevelName);
		Assert.Contains("bye", Drawn());
		Host.Run(0.6f);
		Assert.Equal("menu", Application.loadedLevelName);

		Game.Start("credits");
		Input.PressKey(KeyCode.Escape);
		Host.Run(1.1f);
		Assert.Equal(("menu", 0), (Application.loadedLevelName, Host.Errors));
	}

	[Fact]
	public void MusicFollowsTheLevelsAndTheSwitchesSilenceMusicAndSounds() {
		Game.Start("menu");
		Frame();
		Assert.Contains("sound music library[12]", Host.Events);
		Host.Load("dist");
		Host.Run(5);
		// Three startBeep sounds and one startBleep make up the countdown heard within five
		// seconds of loading dist.
		Assert.Equal(3, Host.Events.Count(e => e == "sound scripts startBeep"));
		Assert.Contains("sound scripts startBleep", Host.Events);
		Assert.Contains(Host.Events, e => Enumerable.Range(1, 9).Any(i => e == "sound music library[" + i + "]"));
		AudioSource music = statics.mDaemon.GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Host.Load("charge");
		Host.Run(5);
		Assert.Contains("sound Main Camera Main Camera.music", Host.Events); // the charge match's own music after its countdown

		// With both switches off, the next frame stops the music and disables the ambience source,
		// and a fresh dist load logs nothing but its load event.
		statics.music = false; statics.sound = false;
		Frame();
		Assert.False(music.isPlaying);
		Assert.False(Live("ambience").GetComponent<AudioSource>().enabled);
		Host.Events.Clear();
		Host.Load("dist");
		Host.Run(5);
		Assert.Equal(new[] { "load dist" }, Host.Events);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void JukeboxToolsSwapEntriesAndWriteTheAlphaRamp() {
		Game.Start("jukebox");
		Frame();
		jukebox jb = Live("jukebox").GetComponent<jukebox>();
		jukeboxOrganicer org = Live("jukebox").GetComponent<jukeboxOrganicer>();
		// Setting one and two and raising ready asks org to swap entries 0 and 3 in tracks,
		// authors and webs together.
		org.one = 0; org.two = 3; org.ready = true;
		Frame();
		Assert.Equal(("tracks[3]", "tracks[0]", "authors[3]", "authors[0]", "webs[3]", "webs[0]"),
			(jb.tracks[0].name, jb.tracks[3].name, jb.authors[0].name, jb.authors[3].name, jb.webs[0], jb.webs[3]));
		Assert.Equal((-1, -1, false), (org.one, org.two, org.ready));

		progresizerAlpha pa = Live("progresizer").GetComponent<progresizerAlpha>();
		pa.go = true;
		Frame();
		byte[] png = File.ReadAllBytes(Path.Combine(Application.dataPath, "res.png"));
		Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, png.Take(8));
		// Alpha near 1 at x 0 and near 0 at x 15 on row 5 is a ramp falling from left to right.
		Assert.InRange(pa.res.GetPixel(0, 5).a, 0.9f, 1f);
		Assert.InRange(pa.res.GetPixel(15, 5).a, 0f, 0.16f);
		Assert.Equal(0, Host.Errors);
	}
}
