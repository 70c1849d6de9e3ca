/*
 * Each shot spawns the forward or backward smoke, chosen by the general component's invert flag,
 * at the child "spawner". It parents the smoke to the cannon and calls retaliate with 10.
 */
using UnityEngine;
using System;
[Serializable]
public class cannonScript : MonoBehaviour
{
		public GameObject smokeForwardPart;
		public  GameObject smokeBackwardPart;
		
		public virtual void  shooted()
		{
			GameObject smoke=(GameObject)Instantiate(((general)GetComponent(typeof(general))).invert?smokeBackwardPart:smokeForwardPart, transform.Find("spawner").position,Quaternion.identity);
			
			smoke.transform.parent=transform;
			
			
			((movement) GetComponent(typeof(movement))).retaliate(10f);
			
		}
		
			public virtual void Main()
			{
			}
}
