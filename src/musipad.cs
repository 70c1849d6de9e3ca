using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plays pad clips by index, ignoring repeats of the same pad for 0.3 s after each hit.
/// </summary>
[Serializable]
[RequireComponent(typeof(AudioSource))]
public class musipad : MonoBehaviour
{
    public AudioClip[] clips;

    private float[] cooldowns;

    public musipad()
    {
    }

    public virtual void Start()
    {
        // There are 18 cooldown slots, so play needs an index below 18 that is also valid in
        // clips.
        cooldowns = new float[18];
        int i = 0;
        float[] timers = cooldowns;
        for (int length = timers.Length; i < length; i++)
        {
            timers[i] = 0;
        }
    }

    public virtual void play(int i)
    {
        if (statics.sound && !(cooldowns[i] > 0))
        {
            audio.PlayOneShot(clips[i], 1f);
            cooldowns[i] = 0.3f;
        }
    }

    public virtual void Update()
    {
        int i = 0;
        float[] timers = cooldowns;
        for (int length = timers.Length; i < length; i++)
        {
            // Each cooldown counts down only while positive and is clamped to 0 once it passes
            // below, so it never stays negative.
            if (!(timers[i] <= 0))
            {
                timers[i] = timers[i] - Time.deltaTime;
            }
            if (!(timers[i] >= 0))
            {
                timers[i] = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}
