/*
 * A corpse that registers itself with gameStatics through bod on Start and unregisters through dob
 * when destroyed. That happens either after statics.corpseTime seconds or when it is raised. Start
 * jitters its depth, applies textures, optionally mirrors it and tells notify its side. Each frame
 * the ghost child rises and sways. zombi0 and zombi1 start a one-second revival that makes a team
 * "0" or team "1" unit. makeZombie then spawns data.necro[0] at the corpse's x with the y and z
 * from the stored vector, activated at index 2 on line w.
 */
using UnityEngine;

[System.Serializable] 
public class dead : MonoBehaviour
{
    public	Texture2D tex;
    public	Texture2D gTex;
    public	Renderer graphic;
    public	Transform ghost;
    public	bool rand = true;
    public	bool inv;
    public	bool resurrectable = true;
    public	bool doAnimate = true;

	float revTime = 1.0f;
	bool rev;
    bool nexteam = true;
    public	GameObject revghost;
    Vector4 v2;
    public	float minRange = -1;
    public	float maxRange = 1;
    public GameObject notify;
    
    float refX;
	float osc = 2;
	float tim;
	/// <summary>
	/// time starts non-zero so the ghost's removal countdown runs from the first frame; setting it
	/// to 0 stops the countdown.
	/// </summary>
	float time = 0.00001f;
	float age;

    public void Start()
    {
    	if (rand) {
    		var a = transform.position.z + Random.Range(minRange, maxRange);
			var b = transform.position;
			b.z = a;
			transform.position = b;
    	}
    	refX = ghost.localPosition.x;
    	if (tex) graphic.material.SetTexture("_MainTex", tex);
    	if (gTex) ghost.renderer.material.SetTexture("_MainTex", gTex);
    	if (inv) {
    		var c = transform.localScale.x * -1;
			var d = transform.localScale;
			d.x = c;
			transform.localScale = d;
    	}
    	if (notify != null)
    		notify.SendMessage("seT", inv ? "1" : "0");
    	(GameObject.Find("scripts").GetComponent(typeof(gameStatics)) as gameStatics).bod(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
    	if (ghost && doAnimate) {
	    	var a = ghost.localPosition.y + osc*Time.deltaTime;
			var b = ghost.localPosition;
			b.y = a;
			ghost.localPosition = b;

	    	// x = refX + sin(tim), with tim growing 3 per second, so the ghost sways one unit
	    	// either side of its start x about every 2.1 s.
	    	var c = refX + Mathf.Sin(tim);
			var d = ghost.localPosition;
			d.x = c;
			ghost.localPosition = d;
			tim += Time.deltaTime*3;
		}
    	if (time != 0) {
    		time += Time.deltaTime;
    		if (time >= statics.corpseTime) {
    			time = 0;
    			Destroy(ghost.gameObject);
    		}
    	}
    	age += Time.deltaTime;
    	// While a revival is running the age timeout is skipped, so makeZombie alone ends the
    	// corpse.
    	if (!rev && age >= statics.corpseTime) {
    		(GameObject.Find("scripts").GetComponent(typeof(gameStatics)) as gameStatics).dob(this.gameObject);
    		Destroy(this.gameObject);
    	}
    	if (rev) {
    		revghost.transform.GetChild(0).renderer.enabled = true;
    		revTime -= Time.deltaTime;
	    	var a = revghost.transform.position.y - 1.5f*Time.deltaTime;
			var b = revghost.transform.position;
			b.y = a;
			revghost.transform.position = b;
			if (revTime <= 0)
				makeZombie(v2);
		}
    	
    }

    public void zombi0 (Vector4 v)
    {
    	// Once rev is set, later requests are ignored, so the first caller fixes the team and the
    	// target vector.
    	if (!rev && resurrectable) {
    		audio.Play();
    		rev = true;
    		nexteam = false;
    		v2 = v;
    	}
    }
    public void zombi1 (Vector4 v)
    {
    	if (!rev && resurrectable) {
    		audio.Play();
    		rev = true;
    		nexteam = true;
    		v2 = v;
    	}
    }
    public void makeZombie(Vector4 v)
    {
    	GameObject spawned;
    	gameStatics data= GameObject.Find("scripts").GetComponent(typeof(gameStatics)) as gameStatics;

    	// The vector packs position in y and z and the line number in w, which is truncated to
    	// int.
    	spawned = Instantiate(data.necro[0], new Vector3(transform.gameObject.transform.position.x, v.y, v.z), GameObject.Find("scripts").transform.rotation) as GameObject;
    	(spawned.GetComponent(typeof(general)) as general).invert = nexteam;
    	(spawned.GetComponent(typeof(general)) as general).activate(2, (int)v.w);
    	(GameObject.Find("scripts").GetComponent(typeof(gameStatics)) as gameStatics).dob(this.gameObject);
    	Destroy(this.gameObject);
    }

}
