using UnityEngine;


//WARNING: the begining of this was the worst code of all times, I went trough various changes to make it as efficent as it is now... it still COULD do much better...#

[RequireComponent(typeof(movement))]
public class attack : MonoBehaviour {

	public float ratio=1;
	public float damage=1;
	public float retaliate; // freeze
	
	public GameObject attCol;
	
	public Texture2D[] tex;
	
	public GameObject graphic;
	
	public bool alis;
	public bool enes=true;
	
	public bool onlyEngaged; // for defenses

	private float timer;
	
	public float anim_t = -1; // animation time of atacking
	
	private float animTemp;
	
	public Texture2D anim_pre;
	public float anim_pre_t;
	
	private bool preShown;
	
	public void Awake(){
		graphic.renderer.material.SetTexture("_MainTex", tex[0]);
		
		// A random first delay spreads out units of one type so they don't strike on the same
		// frame.
		if(randomStart)timer = Random.Range(0, ratio);
		else timer=ratio;
	}
	
	public bool randomStart=true; // does not attack at same time

	public void Update(){
		
		// The pre-attack texture is shown once when the countdown drops to anim_pre_t; preShown stops
		// it being set again each frame.
		if(anim_pre && timer <= anim_pre_t && !preShown){ // pre explosion graph
			graphic.renderer.material.SetTexture("_MainTex", anim_pre);
			preShown = true;
		}

		if(animTemp > 0){ // pre graph
			animTemp-=Time.deltaTime;
			if(animTemp <= 0){
				graphic.renderer.material.SetTexture("_MainTex", tex[0]);
				animTemp=0;
				preShown = false;
			}
		}
		
		timer-=Time.deltaTime;
		if(timer <= 0){
			timer=0;
			// Defenses with onlyEngaged wait at zero until the weapon has targets, then fire at
			// once.
			if(!onlyEngaged || (attCol.GetComponent(typeof(weapon)) as weapon).cols.length>0){ // for defenses
				timer=ratio;
				gameObject.BroadcastMessage("attacked",null,SendMessageOptions.DontRequireReceiver);
				(attCol.GetComponent(typeof(weapon)) as weapon).attack(damage,retaliate);
				if(audio)audio.Play();
				// Attack frame lasts anim_t only if it fits within one cycle; otherwise half the
				// ratio, so 1s ratio gives 0.5s.
				if(anim_t > 0 && anim_t <= ratio)animTemp = anim_t;
				else animTemp = ratio/2;
				graphic.renderer.material.SetTexture("_MainTex", tex[1]);
			}
		}
	}
}
