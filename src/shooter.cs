/*
 * Every ratio seconds, the first one full ratio after Start, spawns projectile at the child named
 * spawner and hands its grenade the general's invert and this object's tag. texAtt then shows on
 * graphic for half a ratio. back is saved only when no attack frame is showing, so a shot during
 * the attack frame keeps the earlier texture to restore.
 */
using UnityEngine;

[System.Serializable]
public class shooter : MonoBehaviour {

	public float ratio = 1;
	public GameObject projectile;
	public GameObject graphic;
	public Texture2D texAtt;

	float timer;
	float animTemp;
	Texture back;

	public void Start(){
		timer = ratio;
	}

	/// <summary>
	/// The next shot's time is set before "shooted" goes out, so pirateShooter's ResetAttackTemp wins.
	/// </summary>
	public void Update(){
		if(animTemp > 0){
			animTemp -= Time.deltaTime;
			if(animTemp <= 0)graphic.renderer.material.mainTexture = back;
		}
		timer -= Time.deltaTime;
		if(timer > 0)return;
		timer = ratio;
		Transform spawner = transform.Find("spawner");
		GameObject shot = (GameObject)Instantiate(projectile, spawner.position, spawner.rotation);
		(shot.GetComponent(typeof(grenade)) as grenade).seT((GetComponent(typeof(general)) as general).invert, gameObject.tag);
		gameObject.SendMessage("shooted", SendMessageOptions.DontRequireReceiver);
		if(animTemp <= 0)back = graphic.renderer.material.mainTexture;
		graphic.renderer.material.mainTexture = texAtt;
		animTemp = ratio/2;
	}

	public void ResetAttackTemp(float t){
		timer = t;
	}
}
