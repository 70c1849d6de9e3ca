/*
 * Swaps a renderer's main texture between normal and attack, going by timer. imageModify builds a
 * separate recoloured copy of a texture in modified.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Shows the attack texture while timer is counting down, and the normal one otherwise.
/// </summary>
[Serializable]
public class projectilesInverter : MonoBehaviour
{
    private Texture2D modified;

    public Texture2D normal;

    public Texture2D attack;

    public Renderer graphic;

    public Texture2D antilazor;

    public Texture2D antilazorhead;

    public Texture2D photonlazor;

    public Texture2D photonlazorhead;

    public Texture2D[] photonlegs;

    public Texture2D photonman;

    private bool skip;

    private float timer;

    public projectilesInverter()
    {
    }

    public virtual void Update()
    {
        // timer is clamped to exactly 0 below, so this equality check can succeed.
        if (timer == 0)
        {
            graphic.material.SetTexture("_MainTex", normal);
        }
        else
        {
            graphic.material.SetTexture("_MainTex", attack);
            // The countdown runs only while timer is nonzero.
            timer -= Time.deltaTime;
            if (!(timer > 0))
            {
                timer = 0;
            }
        }
    }

    /// <summary>
    /// Builds an uncompressed, point-filtered copy with no mipmaps: pure black pixels become white,
    /// fully transparent pixels are kept, and every other pixel becomes black.
    /// </summary>
    public virtual void imageModify(Texture2D tex)
    {
        Color[] pixels = tex.GetPixels(0);
        modified = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false, false);
        modified.filterMode = FilterMode.Point;
        int i = 0;
        // colors is the same array as pixels, so the edits reach SetPixels.
        Color[] colors = pixels;
        for (int length = colors.Length; i < length; i++)
        {
            if (colors[i] == Color.black)
            {
                colors[i] = Color.white;
                continue;
            }
            if (colors[i].a == 0)
            {
                continue;
            }
            colors[i] = Color.black;
        }
        modified.SetPixels(pixels, 0);
        modified.Apply(false);
    }

    public virtual void Main()
    {
    }
}
