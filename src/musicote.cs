/*
 * play turns the AudioSource on only when statics.music is set.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class musicote : MonoBehaviour
{
    public musicote()
    {
    }

    public virtual void play()
    {
        if (statics.music)
        {
            audio.enabled = true;
        }
    }

    public virtual void Main()
    {
    }
}
