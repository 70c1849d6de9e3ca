/*
 * Picks the unit prefab set for each of the two sides when the scene wakes, and keeps a shared
 * list of bodies. Awake reads each side's team index from statics. When the index equals
 * statics.maxej or that side's random flag is already set, it draws a random team instead and
 * stores it back. It then copies the matching prefab array into ejercito1 or ejercito2. The static
 * instance refers to the most recently awakened component, so other scripts can reach it.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class gameStatics : MonoBehaviour {
	public GameObject[] ejercito1;
	public GameObject[] ejercito2;
	public Array players0=new Array();
	public Array players1=new Array();
	public Array bodies=new Array();
	public GameObject[]police;
	public GameObject[]urban;
	public GameObject[]medieval;
	public GameObject[]necro;
	public GameObject[]edo;
	public GameObject[]greco;
	public GameObject[]future;
	public GameObject[]mercs;
	public GameObject[]gang;
	public GameObject[]pirate;
	public GameObject[]test1;
	public GameObject[]test2;
	public GameObject[]ghurt;
	public AudioClip step1;
	public AudioClip step2;
	[System.NonSerialized]	public static gameStatics instance;
	public int pirateGhosts_1;
	public int pirateGhosts_2;
	public virtual void Awake() {
		instance=this;
		int ej;
		ej=statics.ej1;
		// Once a side has been given a random team its flag stays set, so every later Awake draws
		// a new random team for that side.
		if(ej==statics.maxej||statics.aej1){
			ej=System.Convert.ToInt32(statics.getRandomTeam());
			statics.ej1=ej;
			statics.aej1=true;
		}
		// An index that matches no case leaves ejercito1 as it was set in the inspector.
		switch(ej)	{
		case 0:
			ejercito1=police;
			break;
		case 1:
			ejercito1=urban;
			break;
		case 2:
			ejercito1=medieval;
			break;
		case 3:
			ejercito1=necro;
			break;
		case 4:
			ejercito1=edo;
			break;
		case 5:
			ejercito1=greco;
			break;
		case 6:
			ejercito1=future;
			break;
		case 7:
			ejercito1=mercs;
			break;
		case 8:
			ejercito1=gang;
			break;
		case 9:
			ejercito1=pirate;
			break;
		case 254:
			ejercito1=test1;
			break;
		case 255:
			ejercito1=test2;
			break;
		}
		ej=statics.ej2;
		if(ej==statics.maxej||statics.aej2){
			ej=System.Convert.ToInt32(statics.getRandomTeam());
			statics.ej2=ej;
			statics.aej2=true;
		}
		switch(ej){
		case 0:
			ejercito2=police;
			break;
		case 1:
			ejercito2=urban;
			break;
		case 2:
			ejercito2=medieval;
			break;
		case 3:
			ejercito2=necro;
			break;
		case 4:
			ejercito2=edo;
			break;
		case 5:
			ejercito2=greco;
			break;
		case 6:
			ejercito2=future;
			break;
		case 7:
			ejercito2=mercs;
			break;
		case 8:
			ejercito2=gang;
			break;
		case 9:
			ejercito2=pirate;
			break;
		case 254:
			ejercito2=test1;
			break;
		case 255:
			ejercito2=test2;
			break;
		}
	}
	public virtual void bod(GameObject body){
		bodies.Add(body);
	}
	/// <summary>
	/// Removes only the first entry equal to body; the break right after RemoveAt stops the loop
	/// before it would go on over the shortened list.
	/// </summary>
	public virtual void dob(GameObject body){
		int i=0;
		foreach (var entry in bodies) {
			if(entry==body){
				bodies.RemoveAt(i);
				break;
			}
			i++;
		}
	}
}
