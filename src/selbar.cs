/*
 * Hit-tests its collider with main-camera rays: col follows mouse hover each frame, checkUp
 * reports a mouse or touch release over it, and checkall reports any current touch over it.
 */
using UnityEngine;

public class selbar : MonoBehaviour {

	public bool col;

	public void Update () {
		col = over(Input.mousePosition);
	}

	public bool checkUp () {
		if (Input.GetMouseButtonUp(0) && over(Input.mousePosition)) return true;
		foreach (Touch t in Input.touches)
			if ((t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) && over(t.position)) return true;
		return false;
	}

	public bool checkall () {
		foreach (Touch t in Input.touches)
			if (over(t.position)) return true;
		return false;
	}

	bool over (Vector3 pos) {
		RaycastHit hit;
		return collider.Raycast(Camera.main.ScreenPointToRay(pos), out hit, 1000);
	}
}
