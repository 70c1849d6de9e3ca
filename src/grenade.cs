/*
 * A thrown projectile whose team and direction seT sets before Start. Start launches it with force
 * along its right axis and a random spin, reversing the spin and negating the scale for team 1. On
 * touching an object tagged "suelo" it stops being a trigger, gets random drag and spawns the
 * areaa effect half a unit higher, handing it the team. It then either destroys itself or, when
 * stay is set, remains and is removed t seconds later unless perm is set.
 */
using UnityEngine;

[System.Serializable] 
public class grenade  : MonoBehaviour
{
    public	bool stay;
    bool invert;
    public	GameObject areaa;
    public	float maxRot;
    public	float minRot;
    string team = "0";
    public	int force = 400;
    public	bool perm;
    public	bool hitGround = true;
    public	bool hitEnnemy;
    public	bool hitAlly;
    public	Renderer graphic;
    float timer;
    public	float t = 3;

    public void seT(bool inv, string t)
    {
    	invert = inv;
    	// The tag ends up as the team plus "g", for example "1g", so tag checks for exactly "0" or
    	// "1" elsewhere do not match a grenade.
    	gameObject.tag = t;
    	gameObject.tag = t + "g";
    	team = t;
    }

	public void Start () {
    	if (GetComponent(typeof(AudioSource)) as AudioSource)
    		(GetComponent(typeof(AudioSource)) as AudioSource).enabled = statics.sound;
		var spin = (Random.Range(minRot,maxRot))*-1.0f;
		if (invert)
			spin *= -1;
		// Multiplying the scale by -1 negates all three axes, not only x.
		if (invert)
			transform.localScale = transform.localScale * -1;
		rigidbody.AddForce(transform.right * force);
		rigidbody.AddRelativeTorque(transform.forward * spin);

	}

	public void Update() {
		// timer stays zero until the ground is hit; the tiny start value begins the t second
		// countdown.
		if (!perm && timer != 0) {
    		timer += Time.deltaTime;
    		if (timer >= t)
    			Destroy(gameObject);
		}

	}
	public void OnTriggerEnter(Collider other) {
		if (hitGround && other.tag == "suelo") {
			GameObject blast;
			collider.isTrigger = false;
			rigidbody.drag = Random.Range(0.5f,2.0f);
			blast = Instantiate(areaa, new Vector3(transform.position.x, transform.position.y+0.5f, transform.position.z), Quaternion.identity) as GameObject;
			gameObject.layer = 8;
			timer = 0.00001f;
			(blast.GetComponent(typeof(area)) as area).seT(team);
			if (!stay)
				Destroy(gameObject);
		}
	}
}
