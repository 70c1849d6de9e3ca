/*
 * Keeps the AudioSource enabled only while its global switch is on: statics.music for music
 * sources, statics.sound otherwise. Awake applies it before the first frame and Update reapplies
 * it every frame, so a change takes effect without reloading.
 */
using UnityEngine;
using System;
[Serializable]
[RequireComponent (typeof(AudioSource))]
public class soundisabler : MonoBehaviour
{
		public bool music=false;
		public virtual void Awake()
		{
			if(!music)
			((AudioSource)gameObject.GetComponent(typeof(AudioSource))).enabled=statics.sound;
			else
			((AudioSource)gameObject.GetComponent(typeof(AudioSource))).enabled=statics.music;
		}
	
		// Update is called once per frame
		public virtual void Update()
		{
	
			if(!music)
			((AudioSource)gameObject.GetComponent(typeof(AudioSource))).enabled=statics.sound;
			else
			((AudioSource)gameObject.GetComponent(typeof(AudioSource))).enabled=statics.music;
	
		}
	
		public virtual void Main()
		{
		}
}
