/*
 * Places this object at the ground's x under the bottom-left screen corner, or the bottom-right
 * one when inv is set, shifted left by offset.
 */
using UnityEngine;

[System.Serializable]
public class startBorderpositioner : MonoBehaviour {
	public bool inv=false;
	public float offset=0;
	public virtual void Start() {
		RaycastHit cinfo=new RaycastHit();
		Ray ray=new Ray();
		if(!inv)
			ray=Camera.main.ScreenPointToRay(new Vector2(0,0));
		else
			ray=Camera.main.ScreenPointToRay(new Vector2(Screen.width,0));
		if(GameObject.Find("suelo").collider.Raycast(ray,out cinfo,1000)){
			float x=cinfo.point.x-offset;
			Vector3 point;
			point=transform.position;
			point.x=x;
			transform.position=point;
		}
	}
}
