/*
 * Plays the two interface start-up clips at half volume, but only while statics.sound is on.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class guisounds : MonoBehaviour
{
    public AudioClip startBeep;

    public AudioClip startBleep;

    public virtual void startUp()
    {
        if (statics.sound)
        {
            audio.PlayOneShot(startBeep, 0.5f);
        }
    }

    public virtual void startUp2()
    {
        if (statics.sound)
        {
            audio.PlayOneShot(startBleep, 0.5f);
        }
    }

    public virtual void Main()
    {
    }
}
