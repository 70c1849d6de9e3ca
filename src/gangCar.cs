/*
 * Watches the unit's movement life each frame and, the first time it drops below 2, leaves a
 * resurrectable corpse at its place, turns off its shooter and swaps the leg and body textures so
 * the same unit carries on in a second form.
 */
using UnityEngine;

// this is called when gangstar got some damage and changes for secondary weapon

public class gangCar : MonoBehaviour {
	
	public GameObject corpse;
	public Texture2D texCorpse;
	public Texture2D texGhost;
	public Texture2D[] tex;
	public Texture2D alpha;
	
	private movement mov;
	
	private bool changed;
	
	public void Start(){
		mov = GetComponent(typeof(movement)) as movement;
	}
	
	public void Update(){
		if(!changed){
				if(mov.life<2)change();
			}
	}
	
	public void change(){ // spawns corpse and changes graphics
		// Set first so Update stops calling change on later frames, while life stays under 2.
		changed = true;
		GameObject body = (GameObject)Instantiate(corpse,transform.position,transform.rotation);
		(body.GetComponent(typeof(dead)) as dead).maxRange = -0.5f;
		(body.GetComponent(typeof(dead)) as dead).resurrectable = true;
		(body.GetComponent(typeof(dead)) as dead).tex = texCorpse;
		(body.GetComponent(typeof(dead)) as dead).gTex = texGhost;
		(body.GetComponent(typeof(dead)) as dead).inv = mov.invert;
		(GetComponent(typeof(shooter)) as shooter).enabled = false;
		piernas legs = transform.Find("graph").Find("graphic2").GetComponent(typeof(piernas)) as piernas;
		// Leg slots 0 and 2 both get tex[0], so tex needs two entries and the legs' array three.
		legs.tex[0] = tex[0];
		legs.tex[1] = tex[1];
		legs.tex[2] = tex[0];
		transform.Find("graph").Find("graphic2").renderer.material.mainTexture = tex[0];
		transform.Find("graph").Find("graphic1").renderer.material.mainTexture = alpha;
	}
	
}
