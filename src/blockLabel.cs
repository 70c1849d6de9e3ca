/*
 * Fades a label in its material alpha. Start hides it, and show sets a one-second timer. Update
 * keeps the label opaque for the first half second, then fades it linearly to invisible.
 */
using UnityEngine;
using System;
[Serializable]
public class blockLabel : MonoBehaviour
{
	
		public Renderer rend;
		float time=0;
		
		public virtual void Start()
		{
			
			rend=((Renderer) gameObject.GetComponent(typeof(Renderer)));
			
			rend.material.SetColor("_Color",new Color(1f,1f,1f,0));
		}
		
		
		
	
		public virtual void Update()
		{
			if(time>0)
			{
				rend.material.SetColor("_Color",new Color(1f,1f,1f,Mathf.Clamp01(time*2)));
				time-=Time.deltaTime;
			}
			else
			{
				rend.material.SetColor("_Color",new Color(1f,1f,1f,0));
			}
		}
		
		public virtual void show()
		{
			time=1f;
		}
	
		public virtual void Main()
		{
		}
}
