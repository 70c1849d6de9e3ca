/*
 * Builds the match field that the Dist, Charge and Squads levels, the tutorial and the minigame
 * all play on, then attaches a level's controller. BuildField creates the camera, floor, scripts
 * object (with gameStatics from Armies), lanes, blockers, markers, goals, points display and
 * dressing, and returns the references in a Field. Controls then copies those references into the
 * controller's public fields by name through reflection. The controller has to be added after
 * BuildField and before Controls, since Controls reads the finished Field and writes into that
 * component.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example {
	// What BuildField() made that a controller (interface2/3/e, tutorial, minigame1) is wired to.
	public class Field {
		/// <summary>
		/// Controls copies coords, bars, bars2, markers, blocks, blocks2, discr and nums from here,
		/// and derives lanes and lanes2 from the bars.
		/// </summary>
		public GameObject scripts, points, camera;
		public gameStatics data;
		public Transform[] bars, bars2, markers;
		public laneblocker[] blocks, blocks2;
		public suelo coords;
		public GameObject[] discr;
		public Texture2D[] nums;
	}

	// The match levels: the camera looks down on four lanes along x (lane 0 at the top, z = 3, 1, -1, -3);
	// side one spawns at markers[0] (x -9.5) and scores at the goal past x 11, side two the other way.
	public static partial class Levels {
		/// <summary>
		/// Lane i lies at z LaneZ[i], two units apart; Lane, Blocks, Prog and the tutorial arrows
		/// all index this array, so they agree on lane order.
		/// </summary>
		public static readonly float[] LaneZ = { 3, 1, -1, -3 };

		public static void Dist() {
			Common();
			Field f = BuildField();
			Controls(f.scripts.AddComponent<interface2>(), f);
		}

		/// <summary>
		/// Charge also gets two progress bars over lane 0: prog3 on side one's half at x -5, and
		/// prog4, inverted, on side two's half at x 5.
		/// </summary>
		public static void Charge() {
			Common();
			Field f = BuildField();
			interface3 c = f.scripts.AddComponent<interface3>();
			Controls(c, f);
			c.prog3 = Prog("prog3", false);
			c.prog4 = Prog("prog4", true);
		}

		public static void Squads() {
			Common();
			Field f = BuildField();
			// All eight bars, both sides, get a selbar1 on top of the selbar that Lane gave them.
			foreach (Transform bar in f.bars.Concat(f.bars2)) bar.gameObject.AddComponent<selbar1>();
			Controls(f.scripts.AddComponent<interfacee>(), f);
		}

		// Fills every inspector field of that name the controller has (data is left to the controller's own Start);
		// any other Texture2D field still empty gets a placeholder named after it.
		public static void Controls(MonoBehaviour c, Field f) {
			// Values keyed by field name. The living arrays of five ints and the pair of tex
			// placeholders are made anew on every call, so two controllers never share them.
			var values = new Dictionary<string, object> {
				["coords"] = f.coords, ["bars"] = f.bars, ["bars2"] = f.bars2, ["markers"] = f.markers,
				["blocks"] = f.blocks, ["blocks2"] = f.blocks2, ["discr"] = f.discr, ["nums"] = f.nums,
				["lanes"] = f.bars.Select(b => b.gameObject).ToArray(), ["lanes2"] = f.bars2.Select(b => b.gameObject).ToArray(),
				["living"] = new int[5], ["living2"] = new int[5], ["tex"] = Texs("tex", 2), ["touch"] = statics.touch,
				["c0"] = new Color(0.3f, 0.5f, 1f, 0.8f), ["c02"] = new Color(1f, 0.35f, 0.3f, 0.8f), ["c1"] = new Color(0.4f, 0.6f, 1f),
				["c2"] = new Color(0.2f, 1f, 0.4f), ["c3"] = new Color(1f, 0.9f, 0.2f), ["c4"] = new Color(1f, 0.5f, 0.2f),
				["sc0"] = new Color(0.4f, 0.4f, 0.4f, 0.8f), ["sc1"] = new Color(0.6f, 0.6f, 0.6f), ["sc2"] = new Color(0.8f, 0.8f, 0.8f),
			};
			foreach (FieldInfo fi in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				// A value is set only when the field's type accepts it, so a field with the same
				// name but another type is left alone; a null value, such as statics.touch when it
				// is unset, fails IsInstanceOfType and is skipped as well. A Texture2D field that
				// already holds a value keeps it.
				if (values.TryGetValue(fi.Name, out object v) && fi.FieldType.IsInstanceOfType(v)) fi.SetValue(c, v);
				else if (fi.FieldType == typeof(Texture2D) && fi.GetValue(c) == null) fi.SetValue(c, Tex(fi.Name));
			}
		}

		/// <summary>
		/// The position is in world space; with tex set, the object also gets a renderer showing a
		/// placeholder texture of that name.
		/// </summary>
		static GameObject Thing(string name, float x, float y, float z, string tex = null) {
			GameObject g = new GameObject(name);
			g.transform.position = new Vector3(x, y, z);
			if (tex != null) Look(g, tex);
			return g;
		}

		// Everything of the match field except the controller script.
		public static Field BuildField() {
			Field f = new Field();
			// At height 10, pitched 90 degrees, the camera looks down the y axis; orthographic
			// size 6 shows 12 units from the top of the screen to the bottom, centred on z -1.
			f.camera = Thing("Main Camera", 0, 10, -1);
			f.camera.tag = "MainCamera";
			Camera cam = f.camera.AddComponent<Camera>();
			cam.orthographic = true; cam.orthographicSize = 6;
			f.camera.transform.rotation = Quaternion.Euler(90, 0, 0); // looking straight down
			AudioSource music = Source(f.camera, "Main Camera.music");
			music.enabled = false; music.playOnAwake = true; // until musicote enables it
			f.camera.AddComponent<musicote>();

			// The floor's centre is at y -0.5 and its height is 1, so its top face is at y 0;
			// layer 2 is Unity's built-in Ignore Raycast layer.
			GameObject floor = Thing("suelo", 0, -0.5f, -1);
			floor.tag = "suelo"; floor.layer = 2;
			Box(floor, new Vector3(100, 1, 40), Vector3.zero, false);
			f.coords = floor.AddComponent<suelo>();
			Look(floor, "ground");
			ground gr = floor.AddComponent<ground>();
			gr.tex = Texs("ground.tex", 7);
			// Seven ground textures: texture i tiles 2 + i times along x and is offset by 0.1 * i,
			// so texture 3 tiles 5 times with offset 0.3.
			gr.tilings = Enumerable.Range(0, 7).Select(i => new Vector2(2 + i, 1)).ToArray();
			gr.offset = Enumerable.Range(0, 7).Select(i => new Vector2(0.1f * i, 0)).ToArray();

			f.scripts = new GameObject("scripts");
			// Armies adds gameStatics to the same scripts object that later receives the
			// controller, and it builds every unit prefab.
			f.data = Armies(f.scripts);
			f.scripts.AddComponent<android>();
			Source(f.scripts, null);
			guisounds gs = f.scripts.AddComponent<guisounds>();
			gs.startBeep = Clip("startBeep"); gs.startBleep = Clip("startBleep");

			// each lane: side one's bar on the left half, side two's on the right, a laneblocker at each side's spawn
			f.bars = Lane("bar1_", -5); f.bars2 = Lane("bar2_", 5);
			// Blockers stand at x -10 for side one and at x 10, inverted, for side two, one per
			// lane z.
			f.blocks = Blocks("block1_", false); f.blocks2 = Blocks("block2_", true);
			// Five markers 4.75 apart, from x -9.5 to 9.5, so markers[2] sits at x 0, the field's
			// centre.
			f.markers = Enumerable.Range(0, 5).Select(i => Thing("m" + i, -9.5f + 4.75f * i, 0, 0).transform).ToArray();
			// Twelve discr points 1.5 apart, from x -8.25 (i 0) to 8.25 (i 11), matching the
			// twelve nums textures.
			f.discr = Enumerable.Range(0, 12).Select(i => Thing("discr" + i, -8.25f + 1.5f * i, 0, 0)).ToArray();
			f.nums = Texs("nums", 12);

			f.points = new GameObject("points");
			marker mk = f.points.AddComponent<marker>();
			// The points display has its own ten nums textures, apart from the field's twelve.
			mk.go = Tex("points.go"); mk.victory = Tex("victory"); mk.nums = Texs("points.nums", 10); mk.ranks = Texs("ranks", 6);
			mk.level = Tex("level"); mk.continu = Tex("continu"); mk.save_exit = Tex("save_exit"); mk.exit_ = Tex("exit_");
			mk.survivalButtons = Style("survivalButtons");

			// Side 1's goal is at x 12 and side 2's at -12; the 2x2x12 trigger spans y 0.8 to 2.8
			// and z -7 to 5, which covers all four lanes. Each side's label sits at its own end
			// instead, side 1's at x -8.5.
			foreach (int side in new[] { 1, 2 }) {
				// above the units' attCol and blocker boxes, so only a unit's own box reaches it
				GameObject end = Thing("goal" + side, side == 1 ? 12 : -12, 1.8f, -1);
				Box(end, new Vector3(2, 2, 12), Vector3.zero, true);
				goal gl = end.AddComponent<goal>();
				gl.team1 = side == 1; gl.team2 = side == 2;
				Thing("label" + side, side == 1 ? -8.5f : 8.5f, 0.2f, 4.5f, "label" + side).AddComponent<blockLabel>();
			}

			GameObject skull = Thing("goldenSkull", -6, 0.5f, 4.6f, "goldenSkull");
			Box(skull, new Vector3(0.8f, 0.8f, 0.8f), Vector3.zero, false);
			GoldenSkullIngame gsk = skull.AddComponent<GoldenSkullIngame>();
			gsk.index = 0; gsk.scenario = -1; gsk.tex = Texs("goldenSkull.tex", 2);

			Dressing();
			return f;
		}

		/// <summary>
		/// Each bar is a 10-long box centred at x, so side one's bars (x -5) cover x -10 to 0 and
		/// side two's (x 5) cover 0 to 10. At y -0.5 with height 0.2, they span y -0.6 to -0.4.
		/// </summary>
		static Transform[] Lane(string name, float x) {
			return LaneZ.Select((z, i) => {
				GameObject bar = Thing(name + i, x, -0.5f, z, name + i);
				bar.layer = 2;
				Box(bar, new Vector3(10, 0.2f, 2), Vector3.zero, false);
				bar.AddComponent<selbar>();
				return bar.transform;
			}).ToArray();
		}

		static laneblocker[] Blocks(string name, bool inv) {
			return LaneZ.Select((z, i) => {
				GameObject b = Thing(name + i, inv ? 10 : -10, 0, z);
				b.tag = "b"; b.layer = 2;
				// The box centre is raised by 1.1, so the 1.8-high box spans y 0.2 to 2.0 above
				// the blocker's base.
				Box(b, new Vector3(1, 1.8f, 1.2f), new Vector3(0, 1.1f, 0), true);
				laneblocker lb = b.AddComponent<laneblocker>();
				lb.inv = inv;
				return lb;
			}).ToArray();
		}

		static progbar Prog(string name, bool inv) {
			// The bar stands at the inner end progbar fits it to, so scaling it leaves its label there.
			GameObject g = Thing(name, inv ? 5 : -5, 0.05f, LaneZ[0]);
			progbar p = g.AddComponent<progbar>();
			p.inv = inv;
			p.graphic = new[] { Look(Part("graphic", g.transform), name + ".graphic") };
			// The label is a child, so it moves and scales with the bar, 0.1 above it.
			Transform label = Part("label", g.transform, 0, 0.1f).transform;
			Look(label.gameObject, name + ".label");
			p.label = new[] { label };
			// The frame is a separate root object at the bar's x, not a child, so scaling the bar
			// does not stretch it; at y 0.06 it is nearer the overhead camera than the bar at
			// 0.05.
			GameObject marco = Thing(name + ".marco", g.transform.position.x, 0.06f, LaneZ[0]);
			Look(Part("fill", marco.transform), name + ".marco.fill");
			p.marco = marco.transform;
			return p;
		}

		// The scene dressing: one object for each dressing script.
		static void Dressing() {
			Thing("lamp", 3, 0.1f, 4.5f, "lamp").AddComponent<flicker>().tex = Tex("flicker.tex");
			Texture2D screens = new Texture2D(16, 8) { name = "screens" };
			// This lights three blocks of 3x4 pixels, at x 1-3, 6-8 and 11-13 on rows 2-5; the
			// other pixels keep the new texture's initial contents.
			foreach (int s in new[] { 1, 6, 11 })
				for (int x = s; x < s + 3; x++) for (int y = 2; y < 6; y++) screens.SetPixel(x, y, new Color(0.2f, 1, 0.6f));
			GameObject scr = Thing("screens", 0, 0.1f, 5, null);
			scr.AddComponent<Renderer>().material.mainTexture = screens;
			scr.AddComponent<flicker_screens>();
			GameObject flag = Thing("flag", 6, 0.1f, 4.5f, "flag");
			alternator alt = flag.AddComponent<alternator>();
			alt.tex = Texs("flag.tex", 3); alt.texInv = Texs("flag.texInv", 3); alt.rend = flag.GetComponent<Renderer>(); alt.ratio = 0.4f;
			Thing("sign", -3, 0.5f, 4.5f, "sign").AddComponent<facer>().rev = true;
			Thing("text", -1, 0.5f, 4.5f, "text").AddComponent<steadytexts>();
			Thing("shadows", 0, 0.01f, -1, "shadows").AddComponent<renderQueue>().queue = 3000;
			// Three rocks at x -8, 0 and 8 along the bottom edge (z -4.6), each with four textures
			// to choose among.
			foreach (int i in new[] { 0, 1, 2 })
				Thing("rock" + i, -8 + 8 * i, 0.1f, -4.6f, "rock").AddComponent<randomTexture>().textures = Texs("rock.textures", 4);
			GameObject amb = Thing("ambience", 0, 0, 0);
			Source(amb, null);
			amb.AddComponent<soundisabler>();
			randomSound rs = amb.AddComponent<randomSound>();
			rs.clips = Enumerable.Range(0, 3).Select(i => Clip("ambience.clips[" + i + "]", 2)).ToArray(); rs.freqOrder = true;
			// The two borders share one position; the second is inverted and its offset has the
			// opposite sign.
			Thing("border1", 0, 0.1f, -1, "border1").AddComponent<startBorderpositioner>().offset = 0.5f;
			startBorderpositioner b2 = Thing("border2", 0, 0.1f, -1, "border2").AddComponent<startBorderpositioner>();
			b2.inv = true; b2.offset = -0.5f;
			guitexttest gt = new GameObject("guitext").AddComponent<guitexttest>();
			gt.guis = Style("guis");
		}
	}
}
