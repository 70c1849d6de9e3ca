using UnityEngine;

namespace Example {
	// The tutorial and the minigame: the match field with their own controller on `scripts`.
	public static partial class Levels {
		public static void Tutorial() {
			Common();
			Field f = BuildField();
			interface_tutorial t = f.scripts.AddComponent<interface_tutorial>();
			t.tutoLabels = Texs("tutoLabels", 12);
			t.bkgCol1 = new Color(0.1f, 0.1f, 0.2f, 0.9f); t.bkgCol2 = new Color(0.2f, 0.3f, 0.5f, 0.9f);
			t.tutoButton = Style("tutoButton");
			Controls(t, f);
			// steps 3 and 13 show every lane's arrow, steps 6, 16 and 20 the two of one lane
			Transform arrows = new GameObject("arrows").transform;
			for (int i = 0; i < LaneZ.Length; i++) {
				Arrow("arrows" + i, -7, i).transform.parent = arrows;
				Arrow("arr" + i, -8, i);
				Arrow("arr_" + i, -2, i);
			}
		}

		static GameObject Arrow(string name, float x, int lane) {
			GameObject g = Thing(name, x, 0.2f, LaneZ[lane], name);
			g.GetComponent<Renderer>().enabled = false;
			return g;
		}

		public static void Minigame() {
			Common();
			Field f = BuildField();
			minigame1 m = f.scripts.AddComponent<minigame1>();
			Controls(m, f);
			m.props = new[] { Unit("cone", 2, 2, 0, 1.5f), Unit("barrel", 2, 3, 0, 1.2f), Unit("crate", 3, 4, 0, 1f, 1, 1.2f) };
			// lane 2 is the moto's (way); lanes 1 and 3 open after a while, so the first prop takes lane 0
			m.way = 2;
			m.times = new float[] { 0, 1, 0, 2 };
			GameObject moto = (GameObject)Object.Instantiate(Unit("moto", 1, 10, 1, 0), new Vector3(-7, 0.54f, LaneZ[m.way]), Quaternion.identity);
			moto.name = "moto";
			general g = moto.GetComponent<general>();
			g.dummy = true; g.line = m.way;
			m.moto = moto;
		}
	}
}
