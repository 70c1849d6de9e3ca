/*
 * Flips the particle start speed whenever the sign of activation's argument disagrees with the
 * stored direction, then prewarms five seconds and plays.
 */
using UnityEngine;
using System;
[Serializable]
public class area_reverser : MonoBehaviour
{
		public ParticleSystem parts;
		bool state=false;
		
		public virtual void activation(int i)
		{
			if(i<0!=state)
			{
				
				parts.startSpeed=parts.startSpeed*-1;
				
				state=!state;
				parts.Simulate(5.0f,false);
				parts.Play();
			}
		}
	
		public virtual void Main()
		{
		}
}
