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
			Texture2D temp = jb.tracks[one];
			Texture2D temp2 = jb.tracks[two];
			jb.tracks[one] = temp2;
			jb.tracks[two] = temp;
			temp = jb.authors[one];
			temp2 = jb.authors[two];
			jb.authors[one] = temp2;
			jb.authors[two] = temp;
			string stemp = jb.webs[one];
			string stemp2 = jb.webs[two];
			jb.webs[one] = stemp2;
			jb.webs[two] = stemp;
			one = -1;
			two = -1;
		}
	}
	
}
