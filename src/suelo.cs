/*
 * Raycasts main camera screen points onto this collider: Update tracks the mouse hit each frame,
 * and check does it for one touch.
 */
using UnityEngine;

public class suelo : MonoBehaviour {
	
	//this simply locate the click to the floor

	public Vector3 currentCol;

	public void Update () {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        if (collider.Raycast (ray, out hit, 1000)){
            currentCol= hit.point;
        }
	}
	
	public object check(int fingerId){
		int j = 0;
		RaycastHit hit;
		Ray ray;
		for(j= 0; j<Input.touchCount; j++){
			if(Input.touches[j].fingerId == fingerId){
				ray=Camera.main.ScreenPointToRay(Input.touches[j].position);
				if(collider.Raycast(ray,out hit,1000)){
					return hit.point;
				}
			}
		}
		// Null when that finger is absent or misses.
		return null;
	}
}
