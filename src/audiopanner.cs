using UnityEngine;
using System;
[Serializable]
[RequireComponent (typeof(soundisabler))]
public class audiopanner : MonoBehaviour
{
		
		float cam;
		float rel;
		public virtual void Start()
		{
			cam=Camera.main.transform.position.x;
			
			if(GameObject.Find("m0"))
				rel=Mathf.Abs(GameObject.Find("m0").transform.position.x-cam);
		}
		
		public virtual void Update()
		{
			// Maps the offset from the camera onto a pan value, where m0's distance gives plus or
			// minus 1. If m0 is absent, rel stays 0 and the pan is left as it is.
			if(rel!=0)audio.pan=(transform.position.x - cam)/rel;
	
		}
	
		public virtual void Main()
		{
		}
}
