using UnityEngine;
using System.Collections;

// generic type area behaviour, every X time, it search for affected players and set effects accordig to next variables:

public class area : MonoBehaviour{
	public float radius = 3; // action radius
	public float life = 5; // time the object is up and running, is not perm
	public bool perm;	// if true never dissapears
	public int type;  // 1= damage 2=zombi 3:spd
	public float ratio = 0.1f; // time between action
	public float damage = 0.05f; // damage dealt per sec, if type 1
	public bool enemies=true; //action effect over enemies
	public bool allies; //same but allies
	public bool constructs; // anon
	public bool bodies; // affect also corpses
	
	public AudioSource sound;
	
	public float stopParticles;
	public ParticleSystem[] particles;
	
	private gameStatics data;

	private string team = "0"; // team: 0 or 1
	
	private float postlife;
	private float timer;

	public void Start(){
		if(GetComponent(typeof(AudioSource)))(GetComponent(typeof(AudioSource)) as AudioSource).enabled = statics.sound;
		if(sound && statics.sound)sound.Play();
		foreach(ParticleSystem e in particles)e.enableEmission =  true;
		data = (GameObject.Find("scripts").GetComponent(typeof(gameStatics)) as gameStatics);
	}

	/// <summary>
	/// Team "0" for non-negative arguments, "1" for negative ones.
	/// </summary>
	public void activation(int i){
		seT(i>=0?"0":"1");
	}

	/// <summary>
	/// Effects are applied in pulses every ratio seconds, not every frame, so the per-tick effect
	/// depends on ratio.
	/// </summary>
	public void Update (){ // AI & live
		if(!perm){
			life -= Time.deltaTime;
			if(life <= 0)Destroy(gameObject);
			if(life <=stopParticles)foreach(ParticleSystem e in particles)e.enableEmission =  false;
		}
		GameObject player=null;
		GameObject body=null;
		timer-=Time.deltaTime;
		if(timer<=0){
			//Look for affected
			ArrayList players = new ArrayList();
			// Which side's list is hit depends on this area's team and the allies and enemies
			// flags.
			if((team=="0"&&allies)||(team=="1"&&enemies))players.AddRange(data.players0);
			if((team=="1"&&allies)||(team=="0"&&enemies))players.AddRange(data.players1);
			foreach(object p in players){
				player = (p as GameObject);
				if(player && !(Vector3.Distance(player.transform.position,transform.position)>=radius)){
					// Objects on layer 11 are skipped.
					if(player.layer != 11){
						appl(type,player);
					}
				}
			}
			if(bodies)foreach(object b in data.bodies){
				body = (b as GameObject);							
					if(body && !(Vector3.Distance(body.transform.position,transform.position)>=radius)){
							appl(type,body);
					}
			}
			timer = ratio;
		}
	}
	

	public void seT(string t){ // team
		gameObject.tag = t+"a";
		team = t;
	}
	
	public void appl(int kind, GameObject o){ // apply function, is the action that the area will call
		if(o){
			switch(kind){
				case 0: //freeze
				o.SendMessage("retaliateFreeze",1f);
				break; // defense lahmf
				case 1: //damage  --all functions related to MessageSend are setted in scripts behaviour that has them
				o.SendMessage("hurt",damage);
				break; // defense laic-sanctum
				case 2: // zombiefy
					// Packs the parent's position plus its general.line into one Vector4, since
					// SendMessage takes a single argument; the parent must have a general
					// component.
					Vector4 vz = new Vector4();
					vz.x = transform.parent.transform.position.x;
					vz.y = transform.parent.transform.position.y;
					vz.z = transform.parent.transform.position.z;
					vz.w = (transform.parent.GetComponent(typeof(general)) as general).line;
					if(team=="0")o.SendMessage("zombi0",vz);
					else o.SendMessage("zombi1",vz);
				break;// defense: necro
				case 3:
				o.SendMessage("speedBoost",2f);
				break; // sancto spiritus
				case 4:
				o.SendMessage("speedBoost",0.5f);
				break; //mine eff
				case 5:
				o.BroadcastMessage("tempRam",0.5f);
				break; //diable 
				case 6: // espiritual
				o.SendMessage("speedBoost",1.5f);
				// About a 0.5% chance on each pulse.
				if(Random.Range(0,1.0f) < 0.005f)o.BroadcastMessage("moveAway",2);
				break;
			}
		}
	}
	
}
