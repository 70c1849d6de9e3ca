// The engine's part for the colossus: the events of its walk animation. While it walks, each step
// sends colossuslegs' pied and piei in turn.
using UnityEngine;

namespace Example {
	public class WalkEvents : MonoBehaviour {
		public float step = 0.5f;
		float t;
		bool left;

		public void Update() {
			if (!(GetComponent<movement>().actualSpeed > 0)) return;
			t += Time.deltaTime;
			if (t < step) return;
			t -= step;
			SendMessage(left ? "piei" : "pied");
			left = !left;
		}
	}
}
