using UnityEngine;

[System.Serializable]
public class movement : MonoBehaviour {

	public float speed = 1;
	public float life = 1;
	public float actualSpeed;
	public bool invert;
	public float freeze;
	public blocker blocker;
	public GameObject corpse;
	public Texture2D corpseT;
	public Texture2D ghostT;
	public bool resurrectable = true;

	int act;
	float boost = 1;
	float boostTime;
	bool adapted;
	float adaptSpeed;
	float shift;

	// Lanes lie 2 units apart in z, lane 0 at the top (highest z), as interfacee's corrU/corrD shifts assume.
	const float laneDist = 2;
	const float laneSpeed = 4;

	public void Update(){
		var dz = Mathf.Clamp(shift, -laneSpeed*Time.deltaTime, laneSpeed*Time.deltaTime);
		shift -= dz;
		var p = transform.position;
		p.z += dz;
		if(boostTime > 0){
			boostTime -= Time.deltaTime;
			if(boostTime <= 0)boost = 1;
		}
		var s = speed*boost;
		if(freeze > 0){
			freeze -= Time.deltaTime;
			s = 0;
		}
		else if(blocker && blocker.block)
			s = adapted ? Mathf.Min(s, adaptSpeed) : 0;
		adapted = false;
		actualSpeed = s;
		p.x += (invert ? -s : s)*Time.deltaTime;
		transform.position = p;
	}

	/// <summary>
	/// Keeps general's encoding, ±(lane+1), negative for side two.
	/// </summary>
	public void activation(int i){
		act = i;
		invert = i < 0;
	}

	public void adapt(float s){
		adapted = true;
		adaptSpeed = s;
	}

	public void retaliate(float f){
		freeze = f;
	}

	public void retaliateFreeze(float f){
		freeze = f;
	}

	public void speedBoost(float f){
		boost = f;
		boostTime = 0.5f;
	}

	/// <summary>
	/// 0 moves one lane up (lower index), 1 one lane down, 2 either at random; at the edge it stays.
	/// </summary>
	public void moveAway(int d){
		if(d == 2)d = Random.Range(0, 2);
		var lane = Mathf.Abs(act)-1;
		var to = Mathf.Clamp(lane + (d == 0 ? -1 : 1), 0, statics.lanes-1);
		shift += (lane-to)*laneDist;
		act = invert ? -(to+1) : to+1;
		(GetComponent(typeof(general)) as general).changeToLine(to);
	}

	public void hurt(float amount){
		if(life <= 0)return;
		life -= amount;
		(GetComponent(typeof(general)) as general).hurtGra(amount);
		if(life <= 0)die();
	}

	/// <summary>
	/// death listeners (pirateCurse) may clear corpse and resurrectable before the body is left.
	/// </summary>
	void die(){
		SendMessage("death", act, SendMessageOptions.DontRequireReceiver);
		if(corpse){
			GameObject body = (GameObject)Instantiate(corpse,transform.position,transform.rotation);
			(body.GetComponent(typeof(dead)) as dead).resurrectable = resurrectable;
			(body.GetComponent(typeof(dead)) as dead).tex = corpseT;
			(body.GetComponent(typeof(dead)) as dead).gTex = ghostT;
			(body.GetComponent(typeof(dead)) as dead).inv = invert;
		}
		(GetComponent(typeof(general)) as general).bye();
	}

	/// <summary>
	/// team1 marks the goal where side one scores, team2 where side two scores.
	/// </summary>
	public void OnTriggerEnter(Collider other){
		goal g = other.GetComponent(typeof(goal)) as goal;
		if(g && (invert ? g.team2 : g.team1))
			(GetComponent(typeof(general)) as general).vanish();
	}
}
