/*
 * Only holds three public arrays: track and author textures, and web strings.
 */
using UnityEngine;

public class jukebox : MonoBehaviour {
	public Texture2D[] tracks;
	public Texture2D[] authors;
	public string[] webs;
}
