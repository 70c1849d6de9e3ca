/*
 * Steps the legs' texture through tex, wrapping, every ratio seconds while the movement on the
 * grandparent reports a positive actualSpeed; otherwise the frame holds.
 */
using UnityEngine;

[System.Serializable]
public class piernas : MonoBehaviour {

	public Texture2D[] tex = new Texture2D[3];
	public float ratio = 0.15f;

	movement mov;
	float timer;
	int frame;

	/// <summary>
	/// The legs sit at unit/graph/graphic2.
	/// </summary>
	public void Start(){
		mov = transform.parent.parent.GetComponent(typeof(movement)) as movement;
	}

	public void Update(){
		if(mov.actualSpeed <= 0)return;
		timer += Time.deltaTime;
		if(timer >= ratio){
			timer = 0;
			frame = (frame+1)%tex.Length;
			renderer.material.mainTexture = tex[frame];
		}
	}
}
