/*
 * Says whether the touch with the given fingerId is currently over this collider.
 */
using UnityEngine;

public class selbar1 : MonoBehaviour {

	public bool check (int fingerId) {
		RaycastHit hit;
		foreach (Touch t in Input.touches)
			if (t.fingerId == fingerId && collider.Raycast(Camera.main.ScreenPointToRay(t.position), out hit, 1000)) return true;
		return false;
	}
}
