using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Picks one texture at random from textures for the material at Start.
/// </summary>
[Serializable]
public class randomTexture : MonoBehaviour
{
    public Texture2D[] textures;

    public randomTexture()
    {
    }

    public virtual void Start()
    {
        renderer.material.mainTexture = textures[UnityEngine.Random.Range(0, textures.Length)];
    }

    public virtual void Main()
    {
    }
}
