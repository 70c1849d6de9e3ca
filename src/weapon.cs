using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class weapon : MonoBehaviour {

	public Array cols = new Array();

	/// <summary>
	/// Destroyed units send no exit, so they are dropped here and cols.length counts only live ones.
	/// </summary>
	public void Update(){
		for(var i = cols.length-1; i >= 0; i--)
			if(!(cols[i] as GameObject))cols.RemoveAt(i);
	}

	/// <summary>
	/// The team comes from the parent's tag, as blocker reads its t.
	/// </summary>
	bool enemy(GameObject o){
		var t = transform.parent.tag;
		return (t == "0" && o.tag == "1") || (t == "1" && o.tag == "0");
	}

	public void OnTriggerEnter(Collider other){
		if(enemy(other.gameObject))cols.Push(other.gameObject);
	}

	public void OnTriggerExit(Collider other){
		for(var i = cols.length-1; i >= 0; i--)
			if((cols[i] as GameObject) == other.gameObject)cols.RemoveAt(i);
	}

	public void attack(float damage, float retaliate){
		for(var i = 0; i < cols.length; i++){
			GameObject o = cols[i] as GameObject;
			if(o && enemy(o)){
				o.SendMessage("retaliate", retaliate, SendMessageOptions.DontRequireReceiver);
				o.SendMessage("hurt", damage, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
