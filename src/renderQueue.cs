using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Sets the material's render queue to queue, 5 by default, once at Start.
/// </summary>
[Serializable]
public class renderQueue : MonoBehaviour
{
    public int queue;

    public renderQueue()
    {
        queue = 5;
    }

    public virtual void Start()
    {
        renderer.material.renderQueue = queue;
    }

    public virtual void Main()
    {
    }
}
