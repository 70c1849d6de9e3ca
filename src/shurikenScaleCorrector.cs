/*
 * Negates the local z scale when the world z scale is not at least zero, making it positive in
 * unskewed hierarchies.
 */
using System;
using UnityEngine;

[Serializable]
public class shurikenScaleCorrector : MonoBehaviour
{
	public virtual void activation(int i)
	{
		checked
		{
			if (!(base.transform.lossyScale.z >= 0f))
			{
				float z = base.transform.localScale.z * -1f;
				Vector3 localScale = base.transform.localScale;
				localScale.z = (z);
				base.transform.localScale = (localScale);
			}
		}
	}
}
