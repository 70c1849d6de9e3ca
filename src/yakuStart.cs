/*
 * At start, sets the sibling movement's freeze to 1.2 and applies tex to child graph/graphic1's
 * material.
 */
using System;
using UnityEngine;

[Serializable]
public class yakuStart : MonoBehaviour
{
	public Texture2D tex;

	public virtual void Start()
	{
		movement mov = (movement)base.GetComponent(typeof(movement));
		mov.freeze = 1.2f;
		base.transform.Find("graph").Find("graphic1").renderer.material.SetTexture("_MainTex", tex);
	}
}
