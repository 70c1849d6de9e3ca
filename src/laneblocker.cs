/*
 * Marks a lane as blocked while any collider overlaps its trigger, counting entries and exits so
 * blocked clears only when the count returns to zero.
 */
using UnityEngine;

[System.Serializable]
public class laneblocker : MonoBehaviour {
	public bool inv=false;
	public bool blocked=false;
	private int ins=0;
	public virtual void OnTriggerEnter(Collider other) {
		ins++;
		blocked=true;
	}
	public virtual void OnTriggerExit(Collider other) {
		ins--;
		if(ins==0)
			blocked=false;
	}
	/// <summary>
	/// Moves to the ground's x under the bottom-left screen corner, or the bottom-right one when
	/// inv is set.
	/// </summary>
	public virtual void Start() {
		RaycastHit cinfo=new RaycastHit();
		Ray ray=new Ray();
		if(!inv)
			ray=Camera.main.ScreenPointToRay(new Vector2(0,0));
		else
			ray=Camera.main.ScreenPointToRay(new Vector2(Screen.width,0));
		if(GameObject.Find("suelo").collider.Raycast(ray,out cinfo,1000)){
			float x=cinfo.point.x;
			Vector3 point;
			point=transform.position;
			point.x=x;
			transform.position=point;
		}
	}
	/// <summary>
	/// True when anything lies within 20 units below a point 20 units above this object.
	/// </summary>
	public virtual bool check() {
		return Physics.Raycast(transform.position+new   Vector3(0,20,0),-1*Vector3.up,20);
	}
}
