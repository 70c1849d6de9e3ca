using UnityEngine;

// one line GUI loading screeen

public class label : MonoBehaviour {

public Texture2D loading;

public void OnGUI(){
	
		// Centered image a third of the screen on each side, scaled to fit without stretching.
		GUI.DrawTexture(new Rect(Screen.width/3, Screen.height/3, Screen.width/3, Screen.height/3),loading,ScaleMode.ScaleToFit);

}
}
