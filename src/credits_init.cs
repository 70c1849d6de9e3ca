using UnityEngine;

[System.Serializable]
/// <summary>
/// Credits init.
/// </summary>
public class credits_init : MonoBehaviour {
	/// <summary>
	/// The devs.
	/// </summary>
	public Transform[] devs;
	/// <summary>
	/// The centers.
	/// </summary>
	public Transform[] centers;
	/// <summary>
	/// The W8.
	/// </summary>
	private float w8=15;
	/// <summary>
	/// The last.
	/// </summary>
	private Transform last;
	/// <summary>
	/// The last2.
	/// </summary>
	public Transform last2;
	/// <summary>
	/// Use this for initialization
	/// </summary>
	public void Start () {
		// Only the third center is used, so centers needs at least three entries.
		Transform center = null;
		center = centers [2];
		foreach(Transform dev in devs) {
			dev.parent=center;
			// Each dev is parented before the turn, so the devs end up evenly spaced around the
			// wheel; with 4 devs each step is -90 degrees.
			center.Rotate(Vector3.forward *-1* (360f / devs.Length));
			last=dev;
		}
		// last is the final dev placed; its "graph" children stay hidden until w8 runs out. An
		// empty devs array leaves last null here.
		foreach(Transform graph in last.FindChild("graph").transform) {
			graph.renderer.enabled=false;
		}
		last2.renderer.enabled = false;
		// Undoes one step of the turn made in the loop above.
		center.Rotate(Vector3.forward * (360f / devs.Length));
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update () {
		// w8 is set to exactly 0 once the delay ends, so the graphics are revealed only once,
		// after about 15 seconds.
		if(w8!=0) {
			w8-=Time.deltaTime;
			if(w8<=0) {
				foreach(Transform graph in last.FindChild("graph").transform) {
					graph.gameObject.renderer.enabled=true;
				}
				last2.renderer.enabled = true;
				w8=0;
			}
		}
	}
}
