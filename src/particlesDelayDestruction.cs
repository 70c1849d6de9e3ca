/*
 * After unParented, particle emission stops and the object is destroyed time seconds later.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class particlesDelayDestruction : MonoBehaviour
{
    public float time;

    private bool countdown;

    public particlesDelayDestruction()
    {
        time = 5f;
    }

    public virtual void Update()
    {
        if (countdown)
        {
            time -= Time.deltaTime;
            if (!(time > 0))
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void unParented()
    {
        countdown = true;
        // Stopping emission lets particles already in flight finish during the delay.
        particleSystem.Stop();
    }

    public virtual void Main()
    {
    }
}
