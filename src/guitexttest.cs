using UnityEngine;

[System.Serializable]
/// <summary>
/// Draws a text label.
/// </summary>
public class guitexttest : MonoBehaviour {
	/// <summary>
	/// The tex.
	/// </summary>
	public string tex = "";
	/// <summary>
	/// My GUI style.
	/// </summary>
	public GUIStyle guis;
	/// <summary>
	/// Use this for initialization
	/// </summary>
	public void Start () {

	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update () {

	}
	/// <summary>
	/// Draws the GUI.
	/// </summary>
	public void OnGUI () {
		// The label sits at a fixed 100,100 pixel offset, while its size follows the screen: half
		// the width and a quarter of the height.
		GUI.Label(new Rect(100, 100, Screen.width/2, Screen.height/4),tex, guis);

	}
}
