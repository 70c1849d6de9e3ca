using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Emits 20 particles from particles on each attacked message.
/// </summary>
[Serializable]
public class particlesOnAttack : MonoBehaviour
{
    public ParticleSystem particles;

    public particlesOnAttack()
    {
    }

    public virtual void attacked()
    {
        particles.Emit(20);
    }

    public virtual void Main()
    {
    }
}
