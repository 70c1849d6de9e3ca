/*
 * Once at Start, copies the main camera's rotation x component into this object's rotation, and
 * negates it when rev is set.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class facer : MonoBehaviour
{
    public bool rev;

    public facer()
    {
    }

    public virtual void Start()
    {
        Quaternion rotation = transform.rotation;
        // This changes the raw quaternion component, not an Euler angle.
        rotation.x = Camera.main.transform.rotation.x;
        transform.rotation = rotation;
        if (rev)
        {
            Quaternion mirrored = transform.rotation;
            mirrored.x = transform.rotation.x * -1;
            transform.rotation = mirrored;
        }
    }

    public virtual void Main()
    {
    }
}
