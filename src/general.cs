/*
 * Runs a unit's lifecycle. activate puts the unit on a team and line: it tags it "0" or "1",
 * enables its combat and movement components and pushes it onto gameStatics players0 or players1.
 * It also faces the unit by flipping scale x and rotating rots, notifies interface2 and interfacee
 * and broadcasts a signed line code. defunt, vanish and bye undo the list and interface
 * bookkeeping; vanish also awards points. wololo converts the unit by removing it, flipping invert
 * and activating it again.
 */
using UnityEngine;

[System.Serializable] 
public class general  : MonoBehaviour
{
    public	bool dummy;
    public	float time = 1;
    public	float penalization;
    public	int maxN=3;
    public	Texture2D icon;
    public	bool invert;
    public	Vector3[] legion;
    public	bool corrD;
    public	bool corrU;
    public	int points = 1;
    public	int index;
    public	Transform[] rots;
    public	Renderer buff;
    
    public	int line;
    public	Transform[]	unChild;
    bool init;
    gameStatics data;

    public bool convertible = true;
    public int count;

    /// <summary>
    /// data is cached here before anything else, because dummy units activate themselves at once
    /// with index 0 on their preset line.
    /// </summary>
    public void Awake() {
		data= GameObject.Find("scripts").GetComponent(typeof(gameStatics)) as gameStatics;
    	if (GetComponent(typeof(AudioSource)) as AudioSource)
    		(GetComponent(typeof(AudioSource)) as AudioSource).enabled = statics.sound;
    	if (dummy)
			activate(0, line);
    }
    public void recordLine(int ind)
    {
		line = ind;
    }

    public void changeToLine(int ind)
    {
    	line = ind;
    }

     public void activate(int i, int _line)
     {
     	line = _line;
     	index = i;
     	// Either interface component may be absent on the scripts object; each one is notified
     	// only if present.
     	if (GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2)
	     	(GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2).live(index, line, invert);
     	if (GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee)
	     	(GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee).live(index, invert);
    	if (invert) {
			gameObject.tag = "1";
    	}
     	else {
			gameObject.tag = "0";
     	}
     	if (GetComponent(typeof(attack)) as attack)
     		(GetComponent(typeof(attack)) as attack).enabled = true;
    	if (GetComponent(typeof(shooter)) as shooter)
     		(GetComponent(typeof(shooter)) as shooter).enabled = true;
    	(GetComponent(typeof(movement)) as movement).enabled = true;
    	if (GetComponent(typeof(spreader)) as spreader)
    		(GetComponent(typeof(spreader)) as spreader).enabled = true;
    	
    	
    	// rots are turned 180 degrees only for team 1; wololo turns them back when a unit converts
    	// to team 0.
    	if (invert) {
			data.players1.Push(this.gameObject);
			foreach(Transform t in rots)
				t.Rotate(Vector3.up * 180, Space.World);
		}
    	else {
    		data.players0.Push(this.gameObject);
    	}
    	collider.enabled = true;
    	collider.isTrigger = false;
		// Taking the absolute value first makes the flip depend only on the team, not on the
		// scale's current sign, so repeated activation does not toggle it.
		if (invert) {
			var x = Mathf.Abs(transform.localScale.x)*-1;
			var scale = transform.localScale;
			scale.x = x;
			transform.localScale = scale;
		}
    	else {
			var x = Mathf.Abs(transform.localScale.x);
			var scale = transform.localScale;
			scale.x = x;
			transform.localScale = scale;
    	}

		BroadcastMessage("activation", invert ? (_line+1)*-1 : _line+1, SendMessageOptions.DontRequireReceiver);
     }
    public void mirror()
    {
    	// Reflects the position across the collider's centre: x = 5 with centre 5.4 gives 5 +
    	// (−0.4) × 2 = 4.2.
    	var x = transform.position.x + (transform.position.x - collider.bounds.center.x) * 2;
		var pos = transform.position;
		pos.x = x;
		transform.position = pos;
    }
    public void wololo()
    {
    	if (!convertible)
    		return;
    	defunt();
    	invert = !invert;
    	activate(index, line);
    	// mirror runs after activate has flipped the scale sign.
    	mirror();
    	if (!invert) {
			foreach(Transform t in rots)
				t.Rotate(Vector3.up * 180, Space.World);
    	}
    }

    public void activateMSG(int i)
    {
       invert = i < 0;
       activate(0, Mathf.Abs(i)-1);
       Debug.Log("MAFF "+(Mathf.Abs(i)-1));
    }

    /// <summary>
    /// count tracks how many objects tagged "0", "1" or "b" currently overlap this unit.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
    	if (other.tag == "0" || other.tag == "1" || other.tag == "b")
    		count+=1;
    }
    public void OnTriggerExit(Collider other)
    {
    	if (other.tag == "0" || other.tag == "1" || other.tag == "b")
    		count-=1;
    }

    public void defunt() {
    	// In mode 3 the interfaces are not told about the removal.
    	if (statics.mode != 3 && GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2)
    		(GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2).defunt(index, line, invert);
    	if (statics.mode != 3 && GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee)
    		(GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee).defunt(index, invert);
    	// The list is chosen by the current invert, so defunt must run before invert flips, as
    	// wololo does, or the unit stays in its old team's list.
    	var players = invert ? data.players1 : data.players0;
    	for (var i = 0; i < players.length; i++)
    		if (players[i] == this.gameObject)
    			players.RemoveAt(i);
    }

    public void vanish() {
    	BroadcastMessage("Vanished", SendMessageOptions.DontRequireReceiver);
    	if (statics.mode != 3 && GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2)
			(GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2).defunt(index, line, invert);
		if (statics.mode != 3 && GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee)
			(GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee).defunt(index, invert);
		// The points object receives one "one" message per point, each carrying this unit's team.
		for (var i = 0; i < points; i++)
			GameObject.Find("points").SendMessage("one", invert);
		doUnChild();
    	Destroy(gameObject);

    }

	public void bye() {
    	if (statics.mode != 3 && GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2)
			(GameObject.Find("scripts").GetComponent(typeof(interface2)) as interface2).defunt(index, line, invert);
		if (statics.mode != 3 && GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee)
			(GameObject.Find("scripts").GetComponent(typeof(interfacee)) as interfacee).defunt(index, invert);
		doUnChild();
    	Destroy(gameObject);

    }

    public void doUnChild()
    {
		// Listed children are detached before the Destroy that follows, so they outlive the unit,
		// and each is told through unParented.
		foreach(Transform t in unChild)
		{
			t.parent = null;
			t.SendMessage("unParented", SendMessageOptions.DontRequireReceiver);
		}
    }

    /// <summary>
    /// Picks a hurt effect by band: (0, 0.5) gives 0, [0.5, 1) gives 1, [1, 1.5) gives 2, 1.5 and
    /// above gives 3, negatives give 4. Exactly 0 spawns nothing, and 1.2 spawns ghurt[2] just
    /// above and in front of the collider centre.
    /// </summary>
    public void hurtGra(float amount) {
    	var i = -1;
    	if (amount > 0 && amount < 0.5f)
    		i = 0;
		else if (amount >= 0.5f && amount < 1.0f)
    		i = 1;
		else if (amount >= 1.0f && amount < 1.5f)
    		i = 2;
		else if (amount >= 1.5f)
    		i = 3;
		else if (amount < 0)
    		i = 4;
    	if (i != -1)
    		Object.Instantiate(data.ghurt[i], collider.bounds.center + new Vector3(0, 0.1f, -0.2f), Quaternion.identity);

    }
}
