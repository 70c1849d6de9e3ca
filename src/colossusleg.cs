/*
 * Retires a leg piece once unParented is received: it disables the weapon and collider, stops the
 * particles, and destroys the object after tim seconds.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class colossusleg : MonoBehaviour
{
    private float tim;

    private bool go;

    public colossusleg()
    {
        tim = 1f;
    }

    public virtual void Update()
    {
        if (go)
        {
            // The countdown starts only after unParented sets go, so a leg that is never
            // unparented stays in the scene.
            tim -= Time.deltaTime;
            if (!(tim > 0))
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void unParented()
    {
        go = true;
        ((weapon)GetComponent(typeof(weapon))).enabled = false;
        ((ParticleSystem)GetComponent(typeof(ParticleSystem))).Stop();
        ((Collider)GetComponent(typeof(Collider))).enabled = false;
    }

    public virtual void Main()
    {
    }
}
