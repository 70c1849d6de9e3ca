/*
 * Writes an event's type, world and value, space-separated, to Unity's console.
 */
using UnityEngine;

public class logger {

	public static void log (string eventType, string world, int value) {
		Debug.Log(eventType + " " + world + " " + value);
	}
}
