/*
 * Checks the music director's per-level track lists, the music daemon's timing, pausing and
 * fading, the selbar pointer checks and the back key's pause. Heard advances frames one Host.Step
 * at a time and collects each sound event with the Time.time of its frame. Player builds a fresh
 * daemon over one-second clips registered under the given names. Lib, Span and Sorted build and
 * normalise the expected lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The music player and director, the lane bars' pointer checks and the back key.
public class MusicControlsTests {
	static string[] Lib(params int[] i) { return i.Select(n => "library[" + n + "]").ToArray(); }

	/// <summary>
	/// Ordinal order puts library[13] before library[2]; both sides are sorted alike, so only the
	/// multiset of names matters.
	/// </summary>
	static string[] Sorted(IEnumerable<string> s) { return s.OrderBy(t => t, StringComparer.Ordinal).ToArray(); }

	/// <summary>
	/// Inclusive at both ends: Span(1, 9) has 9 values.
	/// </summary>
	static int[] Span(int min, int max) { return Enumerable.Range(min, max - min + 1).ToArray(); }

	// The clips started during `seconds` of frames, with the time each started.
	static List<(float t, string clip)> Heard(float seconds) {
		var heard = new List<(float, string)>();
		for (int i = 0; i < Math.Round(seconds / Host.Step); i++) {
			// Clearing before each frame ties each logged event to the frame just run; the clip is
			// the third word, so "sound music library[12]" gives library[12].
			Host.Events.Clear();
			Frame();
			heard.AddRange(Host.Events.Where(e => e.StartsWith("sound ")).Select(e => (Time.time, e.Split(' ')[2])));
		}
		return heard;
	}

	static musicDaemon Player(params string[] tracks) {
		Game.New();
		foreach (string t in tracks) Resources.Register(t, new AudioClip(t, 1));
		GameObject go = new GameObject("player");
		go.AddComponent<AudioSource>();
		musicDaemon d = go.AddComponent<musicDaemon>();
		d.tracks = tracks;
		return d;
	}

	[Fact]
	public void DirectorSetsEachLevelsTracksAndKeepsTheJukeboxAcrossMenus() {
		Game.Start("menu");
		musicDaemon d = statics.mDaemon.GetComponent<musicDaemon>();
		void Go(string level) { Host.Load(level); Frame(); }
		Frame();
		Assert.Equal(Lib(12), d.tracks);
		Go("dist");
		// dist holds library 1 to 9 in any order, at volume 0.6; it is silent in its first frame
		// and playing within three seconds.
		Assert.Equal(Lib(Span(1, 9)), Sorted(d.tracks));
		Assert.Equal((0.6f, false, false), (d.audio.volume, statics.playingJB, statics.playingCont));
		Assert.False(d.audio.isPlaying);
		Host.Run(3);
		Assert.True(d.audio.isPlaying);
		Go("teams");
		Assert.Equal(Lib(13), d.tracks);
		Assert.Equal(1f, d.audio.volume);
		Go("menu");
		Assert.Equal(Lib(12), d.tracks);
		Assert.True(statics.playingCont);
		Go("jukebox");
		Assert.Equal(Lib(Span(0, 11)), d.tracks);
		Assert.Equal((1f, true), (d.inter, statics.playingJB));
		Go("menu");
		Go("teams");
		Go("menu");
		Assert.Equal(Lib(Span(0, 11)), d.tracks);
		Go("credits");
		Assert.Equal(Lib(11), d.tracks);
		// tutorial sets its own track and clears playingJB; loading keeps the list already set.
		Go("tutorial");
		Assert.Equal(Lib(10), d.tracks);
		Assert.False(statics.playingJB);
		Go("loading");
		Assert.Equal(Lib(10), d.tracks);
		Assert.Equal(0, Host.Errors);

		musicDirector m = statics.mDaemon;
		// mix takes the range 1 to 3 plus the extra indices, so 2 appears twice.
		m.mix(1, 3, new[] { 2, 13 });
		Assert.Equal(Sorted(Lib(1, 2, 2, 3, 13)), Sorted(d.tracks));
		m.setup(3, 5);
		Assert.Equal(Lib(3, 4, 5), d.tracks);
		m.setup(new[] { 7, 0, 7, 3 });
		Assert.Equal(Lib(7, 0, 7, 3), d.tracks);
	}

	[Fact]
	public void DaemonPlaysTheListAfterPreWarmWithIntervalsAndRestsBetweenRounds() {
		musicDaemon d = Player("a", "b");
		d.preWarm = 0.5f; d.inter = 0.5f;
		d.repeat(0, 2f);
		var heard = Heard(5.5f);
		Assert.Equal(new[] { "a", "b", "a" }, heard.Select(h => h.clip));
		// a starts at the 0.5 s preWarm; b follows a's 1 s plus the 0.5 s interval, at 2 s; a
		// comes back after b's end plus the 2 s rest, at 5 s.
		float[] at = { 0.5f, 2f, 5f };
		for (int i = 0; i < 3; i++) Assert.InRange(heard[i].t, at[i] - 0.1f, at[i] + 0.1f);
		Assert.Equal(0f, d.preWarm);

		d.repeat(1, 0f);
		Assert.Equal("b", Heard(0.1f).Single().clip);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void DaemonPausesResumesStopsAndFadesToSilence() {
		musicDaemon d = Player("a", "b");
		d.inter = 0.5f;
		d.repeat(0, 0f);
		Heard(0.3f);
		d.pause();
		Assert.Empty(Heard(3));
		Assert.False(d.audio.isPlaying);
		d.play();
		float resumed = Time.time;
		Assert.True(d.audio.isPlaying);
		var heard = Heard(2).Single();
		Assert.Equal("b", heard.clip);
		Assert.InRange(heard.t - resumed, 1.1f, 1.3f); // the rest of "a", then the interval

		d.stop();
		Assert.Empty(Heard(3));
		Assert.False(d.audio.isPlaying);

		d.volume(0.6f);
		d.repeat(0, 0f);
		Frame();
		// From 0.6 the fade reaches about 0.3 after 0.5 s, and 0 with the source stopped by about
		// 1.05 s.
		d.fade1();
		Host.Run(0.5f);
		Assert.InRange(d.audio.volume, 0.27f, 0.33f);
		Assert.True(d.audio.isPlaying);
		Host.Run(0.55f);
		Assert.Equal(0f, d.audio.volume);
		Assert.False(d.audio.isPlaying);
		Assert.Empty(Heard(3));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void WithMusicOffALevelsFirstTrackDoesNotStart() {
		Game.New();
		statics.music = false;
		Host.Load("credits");
		Host.Run(1);
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("sound music "));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void SelbarFollowsTheMouseRayAndTouchesOverItsLane() {
		Game.Start("dist");
		Frame();
		// First(c => c) uses Unity's Object-to-bool conversion to skip objects without an
		// interface2.
		selbar[] bars = Host.Live.Select(g => g.GetComponent<interface2>()).First(c => c).bars.Select(b => b.GetComponent<selbar>()).ToArray();
		Vector2 On(int i) => Camera.main.WorldToScreenPoint(bars[i].transform.position);

		Input.mousePosition = On(1);
		Frame();
		Assert.Equal(new[] { false, true, false, false }, bars.Select(b => b.col));
		Game.Click(On(2));
		// checkUp is true just after the click, and only for bar 2; a frame later it is false
		// again.
		Assert.Equal(new[] { false, false, true, false }, bars.Select(b => b.checkUp()));
		Frame();
		Assert.False(bars[2].checkUp());

		Input.SetTouch(0, On(0)); Input.SetTouch(1, On(3));
		Frame();
		Assert.Equal(new[] { true, false, false, true }, bars.Select(b => b.checkall()));
		Assert.False(bars[0].checkUp());
		Input.LiftTouch(0);
		Frame();
		// Lifting touch 0 gives bar 0 its release frame, while touch 1 keeps bar 3 held and
		// checkall true.
		Assert.Equal((true, false), (bars[0].checkUp(), bars[3].checkUp()));
		Frame();
		Assert.Equal((false, false, true), (bars[0].checkUp(), bars[0].checkall(), bars[3].checkall()));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void BackKeyPausesAndResumesTheMatch() {
		Game.Start("dist");
		Frame();
		// Escape and Menu each toggle timeScale between 0 and 1; A leaves it as it was.
		float[] scales = new[] { KeyCode.Escape, KeyCode.Escape, KeyCode.Menu, KeyCode.A, KeyCode.Menu }.Select(k => {
			Input.PressKey(k);
			Frame();
			return Time.timeScale;
		}).ToArray();
		Assert.Equal(new[] { 0f, 1f, 0f, 0f, 1f }, scales);
		Assert.Equal(0, Host.Errors);
	}
}
