using UnityEngine;

[System.Serializable]
/// <summary>
/// Credits.
/// </summary>
public class credits : MonoBehaviour {
	/// <summary>
	/// The background.
	/// </summary>
	public Texture2D sky;
	/// <summary>
	/// The logo.
	/// </summary>
	public Texture2D logo;
	/// <summary>
	/// The logo2.
	/// </summary>
	public Texture2D logo2;
	/// <summary>
	/// The current.
	/// </summary>
	private bool current=true;
	/// <summary>
	/// The back.
	/// </summary>
	public Texture2D back;
	/// <summary>
	/// My GUI style.
	/// </summary>
	public GUIStyle customGuiStyle2;
	/// <summary>
	/// My GUI style.
	/// </summary>
	public GUIStyle webButtonStyle;
	/// <summary>
	/// The bye.
	/// </summary>
	public Texture2D bye;
	/// <summary>
	/// The web.
	/// </summary>
	public Texture2D web;
	/// <summary>
	/// The back arrow.
	/// </summary>
	public Texture2D back_arrow;
	/// <summary>
	/// The ratio.
	/// </summary>
	public float ratio=0.75f;
	/// <summary>
	/// The web rect.
	/// </summary>
	private Rect webRect;
	/// <summary>
	/// The tex.
	/// </summary>
	private Texture2D tex;
	/// <summary>
	/// The go M.
	/// </summary>
	private float goM=-1;
	/// <summary>
	/// The countdown.
	/// </summary>
	private float countdown;
	/// <summary>
	/// Use this for initialization
	/// </summary>
	public void Start () {
		webRect= new Rect(Screen.width-Screen.width/6-Screen.width/10,(Screen.height)/16,(Screen.width)/6,(Screen.height)/8);

		tex = new Texture2D(1, 1);
		countdown=ratio;
		tex.SetPixel(0, 0, Color.black);
		tex.Apply();
	}
	/// <summary>
	/// Draws the GUI.
	/// </summary>
	public void OnGUI () {
		// The back button is a square of one eighth of the screen height in the top-left corner;
		// the arrow is drawn over the invisible button.
		Rect pos = new Rect (0, 0, (Screen.height / 8), (Screen.height / 8));
		if(GUI.Button (pos, "",customGuiStyle2)) {
			changelevel();
		}
		GUI.DrawTexture (pos, back_arrow);
		// goM is negative until changelevel runs, so the fade overlay is only drawn after a back
		// request.
		if(goM>=0) {
			Color col=GUI.color;
			// goM counts down from 1 to 0, so alpha rises from 0 to 1; at goM=0.25 the overlay is
			// 75% opaque.
			col.a=1-goM;
			GUI.color=col;
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);
			GUI.DrawTexture( new Rect(Screen.width/4,Screen.height/4, Screen.width/2,Screen.height/2),bye, ScaleMode.ScaleToFit);
		}
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	public void Update () {
		// countdown flips current every ratio seconds; with the default 0.75 that is one toggle every
		// 0.75 s.
		countdown-=Time.deltaTime;
		if (countdown <= 0) {
			current=!current;
			countdown=ratio;
		}
		// Checking goM>0 rather than >=0 stops the load from firing again once goM has been
		// clamped to 0.
		if(goM>0) {
			goM-=Time.deltaTime;
			if(goM<=0) {
				goM=0;
				Application.LoadLevel("menu");
			}
		}

		//back key android
		if (Input.GetKeyDown (KeyCode.Escape)||Input.GetKeyDown (KeyCode.Menu))
						changelevel ();
	}
	/// <summary>
	/// Changelevel this instance.
	/// </summary>
	public void  changelevel () {
		if(statics.mDaemon) statics.mDaemon.fade();
		// Starting at 1 gives a one-second fade before the menu scene loads.
		goM=1;

	}
	/// <summary>
	/// Checks whether a click lies outside the web rect.
	/// </summary>
	/// <returns>True if the click is outside the web rect.</returns>
	/// <param name="click">Click position in screen coordinates.</param>
	public bool  checkClick (Vector2 click) {
		Rect aux= new Rect();
		aux=webRect;
		// GUI rects measure y from the top, while the click position is taken from the bottom, so
		// the rect is flipped before Contains.
		aux.y=Screen.height-webRect.y-webRect.height;
		return !aux.Contains(click);
	}
}
