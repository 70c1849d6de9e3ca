/*
 * Keeps per-side captain counts in gameStatics.instance, pirateGhosts_1 and pirateGhosts_2. A
 * pirate that dies while its side's count is positive is replaced by a ghost. A captain not
 * flagged dead adds itself in Start and moves to the other count when wololo flips its side.
 * Vanished subtracts a captain that is not flagged dead, and OnDestroy subtracts one that is
 * flagged dead.
 */
using UnityEngine;
using System;
[Serializable]
public class pirateCurse : MonoBehaviour
{
		public bool isCaptain=false;
		
		public bool isDead=false;
		
		
		public GameObject deadVersion;
		
		public GameObject effect;
		
		
		Texture2D ghostTexture;
		
		
		public bool inverted=false;
		public float offset;
		
		public virtual void Start()
		{
			
			// Side and ghost texture are read once here, so general and movement must already be
			// set up on this object.
			inverted=((general)gameObject.GetComponent(typeof(general))).invert;
			ghostTexture=((movement)gameObject.GetComponent(typeof(movement))).ghostT;
		
			
			if(isCaptain&&!isDead)
			{
				
				if(inverted)
					gameStatics.instance.pirateGhosts_2++;
				else
					gameStatics.instance.pirateGhosts_1++;
				
			}
			
		}
		
		public virtual void wololo()
		{
			
			
			if(isCaptain&&!isDead)
			{
				if(inverted)
				{
				
					gameStatics.instance.pirateGhosts_2--;
					gameStatics.instance.pirateGhosts_1++;
			
				}
				else
				{
					gameStatics.instance.pirateGhosts_1--;
					gameStatics.instance.pirateGhosts_2++;
			
				}
				inverted=!inverted;
			}
		}
		
		
		public virtual void OnDestroy()
		{
			
			if(isDead&&isCaptain)
			{
				if(inverted)
					gameStatics.instance.pirateGhosts_2--;
				else
					gameStatics.instance.pirateGhosts_1--;
				
			}
			
		}
		public virtual void Vanished()
		{
			
			if(!isDead&&isCaptain)
			{
				if(inverted)
					gameStatics.instance.pirateGhosts_2--;
				else
					gameStatics.instance.pirateGhosts_1--;
				
			}
			
		}
	
	
		public virtual void death(int _line)
		{
			// A pirate already flagged dead never spawns another ghost.
			if(isDead)
				return;
			
			
			int captains;
			if(inverted)
				captains=gameStatics.instance.pirateGhosts_2;
			else 
				captains=gameStatics.instance.pirateGhosts_1;
			
			
			// The corpse and resurrection data on movement are cleared. A deadVersion clone is
			// spawned offset along x, toward +x for inverted units, and activated with this unit's
			// index in lane |_line| - 1, so -3 gives lane 2.
			if(captains>0)
			{
				
				
				((movement)gameObject.GetComponent(typeof(movement))).ghostT=null;
				((movement)gameObject.GetComponent(typeof(movement))).corpseT=null;
				((movement)gameObject.GetComponent(typeof(movement))).corpse=null;
				((movement)gameObject.GetComponent(typeof(movement))).resurrectable=false;
			
			
				GameObject ghost=null;
				
				gameStatics data=(gameStatics) GameObject.Find("scripts").GetComponent(typeof(gameStatics));
				
				
				ghost=(GameObject)Instantiate(deadVersion,(gameObject.transform.position+Vector3.right*offset*(inverted?1:-1)),GameObject.Find("scripts").transform.rotation);
				
		
				((general)ghost.GetComponent(typeof(general))).invert=inverted;
			
				((general)ghost.GetComponent(typeof(general))).activate(((general)GetComponent(typeof(general))).index,Mathf.Abs(_line)-1);
			
				// effect is optional and spawns at the same offset point.
				if(effect!=null)
				Instantiate(effect,gameObject.transform.position+Vector3.right*offset*(inverted?1:-1),Quaternion.identity);
			
			}
			
		}
	
		public virtual void Main()
		{
		}
}
