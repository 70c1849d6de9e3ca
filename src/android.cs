/*
 * Escape or Menu toggles paused, which stops or restores game time.
 */
using UnityEngine;

public class android : MonoBehaviour {

	public bool paused;

	public void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu)) {
			paused = !paused;
			Time.timeScale = paused ? 0 : 1;
		}
	}
}
