/*
 * Pins the object's rotation to one fixed angle after each frame's updates.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public class steadytexts : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		transform.rotation = Quaternion.Euler(-90, -90, 0);
	}
}
