/*
 * Alternates on each shot. Calls with state false reset the shooter's attack timer to temp and
 * show tex2, and the next call restores tex1.
 */
using UnityEngine;
using System;
[Serializable]
public class pirateShooter : MonoBehaviour
{
		public float temp=0.2f;
		
		
		public Texture2D tex1;
		public Texture2D tex2;
		
		public bool state=false;
		
		public virtual void shooted()
		{
			if(!state)
			{
				((shooter) GetComponent(typeof(shooter))).ResetAttackTemp(temp);
				((shooter) GetComponent(typeof(shooter))).texAtt=tex2;
				state=!state;
			}
			else
			{
				((shooter) GetComponent(typeof(shooter))).texAtt=tex1;
				state=!state;
			}
		}
		
			public virtual void Main()
			{
			}
}
