using UnityEngine;

// not used function: organices prefabs with modifcations, edit at run time and doesn get sabe

[ExecuteInEditMode]
public class jukeboxOrganicer : MonoBehaviour{
	public int one;
	public int two;
	public bool ready;
	
	public jukeboxOrganicer(){
		one = -1;
		two = -1;
	}
	
	/// <summary>
	/// Runs in the editor too; setting ready swaps entries one and two across all three jukebox
	/// arrays at once, then resets both to -1.
	/// </summary>
	public void Update(){
		if(ready){
			ready = false;
			jukebox jb = gameObject.GetComponent(typeof(jukebox)) as jukebox;
			// one and two must be valid indices in tracks, authors and webs before ready is set.
			Texture2D texOne = jb.tracks[one];
			Texture2D texTwo = jb.tracks[two];
			jb.tracks[one] = texTwo;
			jb.tracks[two] = texOne;
			texOne = jb.authors[one];
			texTwo = jb.authors[two];
			jb.authors[one] = texTwo;
			jb.authors[two] = texOne;
			string webOne = jb.webs[one];
			string webTwo = jb.webs[two];
			jb.webs[one] = webTwo;
			jb.webs[two] = webOne;
			one = -1;
			two = -1;
		}
	}
	
}
