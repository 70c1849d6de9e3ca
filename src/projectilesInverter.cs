using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Shows the attack texture while temp is counting down, and the normal one otherwise.
/// </summary>
[Serializable]
public class projectilesInverter : MonoBehaviour
{
    private Texture2D text;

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

    private float temp;

    public projectilesInverter()
    {
    }

    public virtual void Update()
    {
        // temp is clamped to exactly 0 below, so this equality check can succeed.
        if (temp == 0)
        {
            graphic.material.SetTexture("_MainTex", normal);
        }
        else
        {
            graphic.material.SetTexture("_MainTex", attack);
            temp -= Time.deltaTime;
            if (!(temp > 0))
            {
                temp = 0;
            }
        }
    }

    /// <summary>
    /// Builds a recoloured copy where black becomes white, any other pixel with nonzero alpha
    /// becomes black, and transparent pixels stay as they are.
    /// </summary>
    public virtual void imageModify(Texture2D tex)
    {
        Color[] pixels = tex.GetPixels(0);
        text = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false, false);
        text.filterMode = FilterMode.Point;
        Color[] array = pixels;
        int i = 0;
        Color[] array3 = array;
        for (int length = array3.Length; i < length; i++)
        {
            // The white check comes first; without the continue, the black-to-white result would
            // be overwritten with black.
            if (array3[i] == Color.black)
            {
                array3[i] = Color.white;
                continue;
            }
            if (array3[i].a == 0)
            {
                continue;
            }
            array3[i] = Color.black;
        }
        text.SetPixels(pixels, 0);
        text.Apply(false);
    }

    public virtual void Main()
    {
    }
}
