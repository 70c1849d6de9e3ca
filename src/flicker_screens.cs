/*
 * In scenario 3, finds up to 15 opaque rectangles ("screens") in the material's texture and blinks
 * each one at random on a separate transparent canvas. Start scans the source pixels with
 * process_rect and rects_contain, then shows the canvas in place of the texture. From then on
 * Update only draws into the canvas through setRect.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class flicker_screens : MonoBehaviour
{
    private float temp;

    private Texture2D tex;

    private Rect[] rects;

    private int screens;

    private Texture2D canvas;

    private float[] temps;

    public bool[] states;

    private bool[] flickering;

    private Color colob;

    private int index;

    public flicker_screens()
    {
        screens = 15;
    }

    public virtual void Start()
    {
        if (statics.scenario != 3)
        {
            // Disabling the component stops Update, but the rest of Start still runs.
            enabled = false;
        }
        tex = (Texture2D)renderer.material.mainTexture;
        canvas = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false, false);
        canvas.filterMode = FilterMode.Point;
        Color[] pixels = canvas.GetPixels(0);
        int i = 0;
        for (int length = pixels.Length; i < length; i++)
        {
            // Only alpha is cleared, so every screen starts dark.
            pixels[i].a = 0;
        }
        canvas.SetPixels(pixels, 0);
        canvas.Apply();
        rects = new Rect[screens];
        temps = new float[screens];
        states = new bool[screens];
        flickering = new bool[screens];
        int j = 0;
        for (int length = flickering.Length; j < length; j++)
        {
            flickering[j] = false;
        }
        for (int x = 0; x < tex.width; x++)
        {
            for (int y = 0; y < tex.height; y++)
            {
                // Because the scan runs column by column from x = 0 and then up y, the first pixel
                // found in a region is its lowest-left corner. Pixels inside a region already
                // recorded are skipped.
                if (tex.GetPixel(x, y).a != 0 && !rects_contain(new Vector2(x, y)))
                {
                    // colob keeps the colour of the last region found, and setRect lights every
                    // screen with it.
                    colob = tex.GetPixel(x, y);
                    process_rect(x, y);
                }
            }
        }
        renderer.material.mainTexture = canvas;
    }

    /// <summary>
    /// Measures a region by walking right along row y and up along column x until alpha is 0. This
    /// assumes the region is a solid rectangle.
    /// </summary>
    public virtual void process_rect(int x, int y)
    {
        Rect rect = default(Rect);
        rect.xMin = x;
        rect.yMin = y;
        int endX = x;
        int endY = y;
        while (tex.GetPixel(endX, y).a != 0)
        {
            endX++;
        }
        // xMax is the first transparent column, so it is exclusive: an opaque run at x 3 to 7
        // gives xMax 8 and width 5.
        rect.xMax = endX;
        while (tex.GetPixel(x, endY).a != 0)
        {
            endY++;
        }
        rect.yMax = endY;
        // Regions fill rects in scan order. More than screens regions would run past the end of
        // the array.
        rects[index] = rect;
        index++;
    }

    /// <summary>
    /// Slots not yet filled hold default zero-size rects. Rect.Contains takes the min edge as
    /// inclusive and the max edge as exclusive, so empty slots contain nothing.
    /// </summary>
    public virtual bool rects_contain(Vector2 vec)
    {
        bool result = false;
        int i = 0;
        for (int length = rects.Length; i < length; i++)
        {
            bool inside = result;
            if (!result)
            {
                inside = rects[i].Contains(vec);
            }
            result = inside;
        }
        return result;
    }

    public virtual void setRect(Rect r, bool lit)
    {
        // The loops run from min to max - 1 to match the exclusive max edges set by process_rect.
        // Each call re-uploads the whole canvas through Apply.
        for (float x = r.xMin; x <= r.xMax - 1; x += 1f)
        {
            for (float y = r.yMin; y <= r.yMax - 1; y += 1f)
            {
                if (lit)
                {
                    canvas.SetPixel((int)x, (int)y, colob);
                }
                else
                {
                    canvas.SetPixel((int)x, (int)y, new Color(0, 0, 0, 0));
                }
            }
        }
        canvas.Apply();
    }

    public virtual void Update()
    {
        for (int i = 0; i < screens; i++)
        {
            temps[i] = temps[i] - Time.deltaTime;
            if (!(temps[i] > 0))
            {
                if (!flickering[i])
                {
                    // An idle screen waits 0 to 1 s between rolls, while a flickering one rolls
                    // again within 0.1 s.
                    temps[i] = UnityEngine.Random.Range(0f, 1f);
                }
                else
                {
                    temps[i] = UnityEngine.Random.Range(0f, 0.1f);
                }
                float roll = UnityEngine.Random.Range(0f, 1f);
                bool flick = false;
                if (flickering[i])
                {
                    // A flicker continues with a 75% chance per roll and starts with a 5% chance.
                    flick = !(roll > 0.75f);
                }
                else
                {
                    flick = !(roll > 0.05f);
                }
                // When a flicker starts, the screen is lit here and then toggled off by the code
                // below in the same frame.
                if (flick && !flickering[i])
                {
                    setRect(rects[i], true);
                    states[i] = true;
                }
                if (!flick)
                {
                    roll = UnityEngine.Random.Range(0f, 1f);
                    // When a flicker ends, the screen stays lit with a 5% chance and is otherwise
                    // dark.
                    bool lit = !(roll > 0.05f);
                    setRect(rects[i], lit);
                    states[i] = lit;
                    flickering[i] = false;
                    continue;
                }
                states[i] = !states[i];
                setRect(rects[i], states[i]);
                flickering[i] = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
