using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Destroys its GameObject once countdown seconds have passed, 10 by default.
/// </summary>
[Serializable]
public class destroyAfterTime : MonoBehaviour
{
    public float countdown;

    public destroyAfterTime()
    {
        countdown = 10f;
    }

    public virtual void Update()
    {
        countdown -= Time.deltaTime;
        if (!(countdown > 0))
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
