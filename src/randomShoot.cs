using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Gives the object a random local yaw within ±dev degrees, at Start and again on each shooted
/// message.
/// </summary>
[Serializable]
public class randomShoot : MonoBehaviour
{
    public float dev;

    private Quaternion initRot;

    public randomShoot()
    {
        dev = 45f;
    }

    public virtual void Start()
    {
        initRot = transform.rotation;
        randomize();
    }

    public virtual void shooted()
    {
        randomize();
    }

    public virtual void randomize()
    {
        Quaternion rot = Quaternion.identity;
        // The rotation replaces localRotation whole, so any earlier local tilt is lost; with dev
        // 45 the yaw is drawn from -45 to 45.
        rot = Quaternion.Euler(new Vector3(0f, UnityEngine.Random.Range(-1f * dev, dev), 0f));
        transform.localRotation = rot;
    }

    public virtual void Main()
    {
    }
}
