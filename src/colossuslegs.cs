/*
 * Drives the two leg strikes, each triggered by calling pied or piei.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class colossuslegs : MonoBehaviour
{
    public ParticleSystem derecho;

    public ParticleSystem izquierdo;

    public AudioClip sound1;

    public AudioClip sound2;

    public weapon weapon1;

    public weapon weapon2;

    private float damage;

    private float retaliate;

    public colossuslegs()
    {
        damage = 2.5f;
        retaliate = 2f;
    }

    /// <summary>
    /// A strike emits 20 particles from its own system, plays its clip at half volume and calls its
    /// weapon's attack with damage 2.5 and retaliate 2; piei repeats this with izquierdo, sound2
    /// and weapon2.
    /// </summary>
    public virtual void pied()
    {
        derecho.Emit(20);
        audio.PlayOneShot(sound1, 0.5f);
        weapon1.attack(damage, retaliate);
    }

    public virtual void piei()
    {
        izquierdo.Emit(20);
        audio.PlayOneShot(sound2, 0.5f);
        weapon2.attack(damage, retaliate);
    }

    public virtual void Main()
    {
    }
}
