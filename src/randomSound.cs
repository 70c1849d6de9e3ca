using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plays a random clip from clips at half volume after random waits of 2 to 30 s, only while the
/// AudioSource is enabled.
/// </summary>
[Serializable]
public class randomSound : MonoBehaviour
{
    public AudioClip[] clips;

    public bool freqOrder;

    private float minTime;

    private float maxTime;

    private float time;

    public randomSound()
    {
        minTime = 2f;
        maxTime = 30f;
    }

    public virtual void Start()
    {
        time = UnityEngine.Random.Range(minTime, maxTime);
    }

    public virtual void Update()
    {
        time -= Time.deltaTime;
        if (!(time > 0))
        {
            time = UnityEngine.Random.Range(minTime, maxTime);
            if (audio.enabled)
            {
                audio.PlayOneShot(clips[chooseSound()], 0.5f);
            }
        }
    }

    /// <summary>
    /// With freqOrder, each clip is half as likely as the one before. The roll has to fall below a
    /// limit that halves each step: 0.5, 0.25, 0.125 and so on.
    /// </summary>
    public virtual int chooseSound()
    {
        float limit = 1f;
        float roll = UnityEngine.Random.Range(0f, 1f);
        int index = 0;
        if (freqOrder)
        {
            while (true)
            {
                limit -= limit / 2f;
                // Each limit passed moves on one clip. With 3 clips, a roll of 0.3 gives 1 and a
                // roll of 0.2 gives 2, so clip 0 gets about half of the rolls.
                if (!(roll < limit))
                {
                    break;
                }
                if (index >= clips.Length - 1)
                {
                    // A roll below every limit up to the last clip wraps back to clip 0: with 3
                    // clips, a roll of 0.1 gives 0.
                    index = 0;
                    break;
                }
                index++;
            }
        }
        else
        {
            // Uniform choice; a roll of exactly 1 is kept on the last clip.
            index = Mathf.Min(Mathf.FloorToInt(roll * clips.Length), clips.Length - 1);
        }
        return index;
    }

    public virtual void Main()
    {
    }
}
