/*
 * Builds the menu, loading, team-result, credits and jukebox levels by creating GameObjects and
 * filling their components' fields. Register binds each level name to a builder, and Host later
 * runs the builder chosen by name. Each builder starts with Common, which adds the music objects
 * and achievements. The menus then add an orthographic camera, their controller and a pad of clips
 * made by Pad. Tex, Texs, Clip and Style name each placeholder after the field it fills, so
 * printed field values show where every texture, clip or style went.
 */
using System.Linq;
using UnityEngine;

namespace Example {
	// The level builders: each places the objects a level of the engine holds and fills their inspector fields.
	public static partial class Levels {
		/// <summary>
		/// Program calls this before Host.Load, which looks the builder up by the level name given
		/// on the command line; "menu" builds only the Common objects.
		/// </summary>
		public static void Register() {
			Host.Levels["menu"] = Common;
			Host.Levels["loading"] = Loading;
			Host.Levels["single"] = Single;
			Host.Levels["multi"] = Multi;
			Host.Levels["teams"] = Teams;
			Host.Levels["credits"] = Credits;
			Host.Levels["jukebox"] = Jukebox;
			Host.Levels["dist"] = Dist;
			Host.Levels["charge"] = Charge;
			Host.Levels["squads"] = Squads;
			Host.Levels["tutorial"] = Tutorial;
			Host.Levels["minigame"] = Minigame;
		}

		/// <summary>
		/// A 4x4 placeholder whose name is the field it fills, so inspect output shows which
		/// texture went where.
		/// </summary>
		public static Texture2D Tex(string name) { return new Texture2D(4, 4) { name = name }; }

		/// <summary>
		/// Names carry field and index: Texs("icons", 3) gives icons[0], icons[1] and icons[2]; n
		/// of zero gives an empty array.
		/// </summary>
		public static Texture2D[] Texs(string field, int n) { return Enumerable.Range(0, n).Select(i => Tex(field + "[" + i + "]")).ToArray(); }

		public static AudioClip Clip(string name, float length = 1f) { return new AudioClip(name, length); }

		public static GUIStyle Style(string name) { return new GUIStyle { name = name }; }

		public static void Common() {
			GameObject music = new GameObject("music");
			music.AddComponent<AudioSource>();
			musicDirector director = music.AddComponent<musicDirector>();
			// Fourteen track names, library[0] to library[13]; the next line registers a 60 second
			// clip under each, so a later load of a track by name finds one.
			director.library = Enumerable.Range(0, 14).Select(i => "library[" + i + "]").ToArray();
			foreach (string name in director.library) Resources.Register(name, Clip(name, 60f));
			music.AddComponent<musicDaemon>().tracks = new string[0];
			new GameObject("achievements").AddComponent<achievements>().tex = Texs("tex", 3);
		}

		static void Loading() {
			Common();
			new GameObject("label").AddComponent<label>().loading = Tex("loading");
		}

		static void MainCamera() {
			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			cam.AddComponent<Camera>().orthographic = true;
		}

		static GameObject Pad() {
			GameObject pad = new GameObject("pad");
			pad.AddComponent<AudioSource>();
			// The pad holds eighteen half-second clips, clips[0] to clips[17].
			pad.AddComponent<musipad>().clips = Enumerable.Range(0, 18).Select(i => Clip("clips[" + i + "]", 0.5f)).ToArray();
			return pad;
		}

		/// <summary>
		/// Shared by Single, Multi and Teams, so each side keeps one colour in both menus and on
		/// the result screen.
		/// </summary>
		static readonly Color ColA = new Color(1f, 0.35f, 0.3f), ColB = new Color(0.3f, 0.5f, 1f);

		static void Single() {
			Common();
			MainCamera();
			menusingle m = new GameObject("menusingle").AddComponent<menusingle>();
			m.button = Tex("button"); m.buttonO = Tex("buttonO"); m.locked = Tex("locked");
			m.icons = Texs("icons", 9); m.blockIcons = Texs("blockIcons", 9); m.icons2 = Texs("icons2", 9); m.blockIcons2 = Texs("blockIcons2", 9);
			m.click = Tex("click"); m.start = Tex("start"); m.back = Tex("back"); m.loading = Tex("loading"); m.you = Tex("you"); m.cpu = Tex("cpu");
			m.colA = ColA; m.colB = ColB;
			m.customGuiStyle = Style("customGuiStyle"); m.customGuiStyle3 = Style("customGuiStyle3");
			m.pad = Pad();
		}

		static void Multi() {
			Common();
			MainCamera();
			menumulti m = new GameObject("menumulti").AddComponent<menumulti>();
			m.button = Tex("button"); m.buttonO = Tex("buttonO"); m.locked = Tex("locked");
			m.icons = Texs("icons", 9); m.blockIcons = Texs("blockIcons", 9); m.icons2 = Texs("icons2", 9); m.blockIcons2 = Texs("blockIcons2", 9);
			m.hold = Tex("hold"); m.loading = Tex("loading"); m.back = Tex("back"); m.nok = Tex("nok"); m.ok = Tex("ok");
			m.colA = ColA; m.colB = ColB;
			m.customGuiStyle = Style("customGuiStyle"); m.customGuiStyle2 = Style("customGuiStyle2");
			m.pad = Pad();
		}

		static void Teams() {
			Common();
			gameOver g = new GameObject("gameOver").AddComponent<gameOver>();
			g.icons1 = Texs("icons1", 10); g.icons2 = Texs("icons2", 10);
			g.tex = Tex("tex"); g.tex2 = Tex("tex2"); g.ok = Tex("ok");
			g.col0 = ColA; g.col1 = ColB;
			g.customGuiStyle = Style("customGuiStyle");
		}

		/// <summary>
		/// Built with Part, so the child sits at its parent's local origin, or at the world origin
		/// when parent is null; the renderer is added only on request.
		/// </summary>
		static Transform Child(string name, Transform parent, bool renderer = false) {
			GameObject go = Part(name, parent);
			if (renderer) go.AddComponent<Renderer>();
			return go.transform;
		}

		static void Credits() {
			Common();
			GameObject scripts = new GameObject("credits");
			credits c = scripts.AddComponent<credits>();
			c.sky = Tex("sky"); c.logo = Tex("logo"); c.logo2 = Tex("logo2"); c.back = Tex("back"); c.bye = Tex("bye"); c.web = Tex("web"); c.back_arrow = Tex("back_arrow");
			c.customGuiStyle2 = Style("customGuiStyle2"); c.webButtonStyle = Style("webButtonStyle");
			credits_init init = scripts.AddComponent<credits_init>();
			init.centers = Enumerable.Range(0, 3).Select(i => Child("center" + i, null)).ToArray();
			// Each of the four devs stands at (0, 3, 0) with a renderer and holds a graph child,
			// which in turn holds two rendered parts, graph0 and graph1.
			init.devs = Enumerable.Range(0, 4).Select(i => {
				Transform dev = Child("dev" + i, null, true);
				dev.position = new Vector3(0, 3, 0);
				Transform graph = Child("graph", dev);
				Child("graph0", graph, true);
				Child("graph1", graph, true);
				return dev;
			}).ToArray();
			init.last2 = Child("last2", null, true);
		}

		static void Jukebox() {
			Common();
			GameObject go = new GameObject("jukebox");
			jukebox jb = go.AddComponent<jukebox>();
			jb.tracks = Texs("tracks", 12); jb.authors = Texs("authors", 12);
			jb.webs = Enumerable.Range(0, 12).Select(i => "webs[" + i + "]").ToArray();
			go.AddComponent<jukeboxOrganicer>();
			Texture2D tex = new Texture2D(16, 16) { name = "tex" };
			// 16 * 16 white pixels fill the whole texture; Apply commits the SetPixels writes
			// before progresizerAlpha is given the texture.
			tex.SetPixels(Enumerable.Repeat(Color.white, 16 * 16).ToArray());
			tex.Apply();
			new GameObject("progresizer").AddComponent<progresizerAlpha>().tex = tex;
		}
	}
}
