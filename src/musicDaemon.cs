/*
 * Plays named Resources clips in turn on the object's AudioSource once repeat switches it on,
 * setting the first track, the pause after the list's end and a one-time preWarm delay. Update
 * waits out each clip, then inter between tracks or after at the end, wrapping to the first; fade1
 * fades over one second, then stops.
 */
using UnityEngine;

public class musicDaemon : MonoBehaviour {

	public string[] tracks;
	public float preWarm;
	public float inter;
	bool on;
	bool held;
	int next;
	float wait;
	float after;
	float fading;
	float vol = 1f;

	public void Update () {
		if (!on || held || !statics.music) return;
		if (fading > 0) {
			fading -= Time.deltaTime;
			audio.volume = vol * Mathf.Max(fading, 0);
			if (fading <= 0) stop();
			return;
		}
		if (audio.isPlaying) return;
		wait -= Time.deltaTime;
		if (wait > 0) return;
		if (next >= tracks.Length) next = 0;
		audio.clip = Resources.Load(tracks[next]) as AudioClip;
		audio.Play();
		next++;
		wait = next < tracks.Length ? inter : after;
	}

	public void repeat (int start, float pause) {
		audio.Stop();
		audio.volume = vol;
		next = start;
		after = pause;
		wait = preWarm;
		preWarm = 0;
		fading = 0;
		held = false;
		on = true;
	}

	public void play () {
		if (held) audio.UnPause();
		held = false;
		on = true;
	}

	public void pause () {
		held = true;
		audio.Pause();
	}

	public void stop () {
		on = false;
		audio.Stop();
	}

	public void fade1 () {
		fading = 1f;
	}

	public void volume (float v) {
		vol = v;
		audio.volume = v;
	}
}
