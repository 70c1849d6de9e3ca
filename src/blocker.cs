/*
 * A trigger volume under a parent unit that decides whether that parent must stop. While a unit on
 * layer 10 or 11 from a team it is set to block stays inside, block is true and coll holds that
 * unit. OnTriggerExit or the unit's destruction clears both. The team comes from the parent's tag,
 * re-read every Update, and decides which of the tags "0" and "1" counts as ally. With rammer set,
 * entering an opposing unit sends it retaliate, hurt and, if scares is set, moveAway messages.
 * tempRam switches blocking off for a set time, and Update restores the saved flags when that time
 * runs out.
 */
using UnityEngine;

[System.Serializable] 
public class blocker  : MonoBehaviour
{
    public	bool block;
    private	GameObject coll;
    public	bool blockali = true;
    public	bool blockene = true;
    public	bool rammer;
    public	bool scares;
    public	float dmg;
    public	float retaliate;
    public	string t;
    public	GameObject graphic;
    public	Texture2D tex;
    public	float ramtime = 0;
    private	bool bakBlockali;
    private	bool bakBlockene;

    public void Start ()
    {
		if (graphic != null && tex != null)
			graphic.renderer.material.SetTexture("_MainTex", tex);
    }
    public void OnTriggerEnter(Collider  other)
    {
    	// The two branches are identical except that the teams are swapped, so only a unit of the
    	// other team is rammed.
    	if (rammer && t == "1" && other.gameObject.tag == "0") {
    		other.gameObject.SendMessage("retaliate", retaliate, SendMessageOptions.DontRequireReceiver);
    		other.gameObject.SendMessage("hurt", dmg, SendMessageOptions.DontRequireReceiver);
    		if (scares)
    			other.gameObject.SendMessage("moveAway", 2, SendMessageOptions.DontRequireReceiver);
    	}
    	else if (rammer && t == "0" && other.gameObject.tag == "1") {
    		other.gameObject.SendMessage("retaliate", retaliate, SendMessageOptions.DontRequireReceiver);
    		other.gameObject.SendMessage("hurt", dmg, SendMessageOptions.DontRequireReceiver);
    		if (scares)
    			other.gameObject.SendMessage("moveAway", 2, SendMessageOptions.DontRequireReceiver);
    	}
    }
    public void OnTriggerStay(Collider  other)
    {
    	if (t == "0") {
			if (other.gameObject.layer == 10 || other.gameObject.layer == 11)
				if ((other.gameObject.tag == "0" && blockali) || (blockene && other.gameObject.tag == "1"))
	    		{
	    			// Only an ally ahead makes the parent adapt to that ally's actualSpeed; an
	    			// enemy just blocks.
	    			if (other.gameObject.tag == "0") {
						transform.parent.SendMessage("adapt", (other.GetComponent(typeof(movement)) as movement).actualSpeed);
	    			}
		    		coll = other.gameObject;
		    		block = true;
		    	}
    	}
    	else if (t == "1") {
    		if (other.gameObject.layer == 10 || other.gameObject.layer == 11)
   				if ((other.gameObject.tag == "0" && blockene) || (other.gameObject.tag == "1" && blockali))
	    		{
	    			if (other.gameObject.tag == "1") {
	    				transform.parent.SendMessage("adapt", (other.GetComponent(typeof(movement)) as movement).actualSpeed);
	    			}
		    		coll = other.gameObject;
		    		block = true;
			    }
    	}
    }
    public void OnTriggerExit(Collider  other)
    {
    	if (other.gameObject == coll) {
    		coll = null;
    		block = false;
    	}
    	
    }
    public void Update()
    {
    	// Reading the parent's tag every frame means a team change on the parent takes effect here
    	// on the next frame.
    	t = transform.parent.tag;
    	// Unity's bool test on a GameObject is false once it is destroyed, so a blocker destroyed
    	// while inside still releases block even though no OnTriggerExit arrives for it.
    	if (!coll) {
    		block = false;
    		coll = null;
    	}
    	if (ramtime > 0) {
    		ramtime -= Time.deltaTime;
    		if (ramtime <= 0) {
    			blockali = bakBlockali;
    			blockene = bakBlockene;
    		}
    	}
    }

    public void tempRam(float time)
    {
    	// The flags are saved only when no ram is running, so a second call mid-ram does not save
    	// the already-cleared flags. For example, tempRam(2) and then tempRam(1) at 0.5 s keeps
    	// the first backup and restores it 1 s later.
    	if (ramtime <= 0) {
    		bakBlockali = blockali;
    		bakBlockene = blockene;
    	}
    	blockali = false;
    	blockene = false;
    	block = false;
    	ramtime = time;
    }
}
