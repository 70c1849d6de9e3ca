/*
 * Destroys any object entering this trigger unless it carries a general component.
 */
using UnityEngine;

[System.Serializable]
public class goal : MonoBehaviour {
	public bool team1=false;
	public bool team2=false;
	public virtual void Start() {
	}
	public virtual void OnTriggerEnter(Collider other) {
		if(!other.GetComponent<general>())
			Destroy(other.gameObject);
	}
}
