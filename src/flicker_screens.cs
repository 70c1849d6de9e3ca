using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Finds coloured rectangles in the texture and flickers each one on and off independently, in
/// scenario 3 only.
/// </summary>
[Serializable]
public class flicker_screens : MonoBehaviour
{
    private float temp;

    private Texture2D tex;

    private Rect[] rects;

    private int screens;

    private Texture2D text;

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
        // The component is disabled in other scenarios, but the scan below still runs.
        if (statics.scenario != 3)
        {
            enabled = false;
        }
        tex = (Texture2D)renderer.material.mainTexture;
        // Blank copy of the texture: every pixel becomes transparent, so all screens start off.
        text = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false, false);
        text.filterMode = FilterMode.Point;
        Color[] pixels = text.GetPixels(0);
        Color[] array = pixels;
        int i = 0;
        Color[] array2 = array;
        for (int length = array2.Length; i < length; i++)
        {
            array2[i].a = 0;
        }
        text.SetPixels(pixels, 0);
        text.Apply();
        // The texture must contain no more than screens (15) rectangles, otherwise process_rect
        // writes past the end of the array.
        rects = new Rect[screens];
        temps = new float[screens];
        states = new bool[screens];
        flickering = new bool[screens];
        int j = 0;
        bool[] array3 = flickering;
        for (int length2 = array3.Length; j < length2; j++)
        {
            array3[j] = false;
        }
        // Column-major scan: the first opaque pixel found that lies in no known rectangle is taken
        // as that rectangle's bottom-left corner.
        for (int k = 0; k < tex.width; k++)
        {
            for (int l = 0; l < tex.height; l++)
            {
                if (tex.GetPixel(k, l).a != 0 && !rects_contain(new Vector2(k, l)))
                {
                    // Only the colour of the last rectangle found is kept, and it is used when
                    // drawing every screen.
                    colob = tex.GetPixel(k, l);
                    process_rect(k, l);
                }
            }
        }
        renderer.material.mainTexture = text;
    }

    /// <summary>
    /// Measures the width along row y and the height along column x until an alpha-zero pixel, so
    /// rectangles must be solid and separated by transparent pixels.
    /// </summary>
    public virtual void process_rect(int x, int y)
    {
        Rect rect = default(Rect);
        Rect rect2 = default(Rect);
        rect = rect2;
        rect.xMin = x;
        rect.yMin = y;
        int num = x;
        int num2 = y;
        while (tex.GetPixel(num, y).a != 0)
        {
            num++;
        }
        // xMax is exclusive; a 4-pixel run starting at x=2 gives xMax=6.
        rect.xMax = num;
        while (tex.GetPixel(x, num2).a != 0)
        {
            num2++;
        }
        rect.yMax = num2;
        rects[index] = rect;
        index++;
    }

    public virtual bool rects_contain(Vector2 vec)
    {
        bool result = false;
        int i = 0;
        Rect[] array = rects;
        for (int length = array.Length; i < length; i++)
        {
            bool flag = result;
            // Once a match is found the remaining rectangles are skipped, and unfilled default
            // rectangles never contain a point.
            if (!result)
            {
                flag = array[i].Contains(vec);
            }
            result = flag;
        }
        return result;
    }

    public virtual void setRect(Rect r, bool b)
    {
        // Loops up to max-1 because xMax and yMax are exclusive.
        for (float num = r.xMin; num <= r.xMax - 1; num += 1f)
        {
            for (float num2 = r.yMin; num2 <= r.yMax - 1; num2 += 1f)
            {
                if (b)
                {
                    text.SetPixel((int)num, (int)num2, colob);
                }
                else
                {
                    text.SetPixel((int)num, (int)num2, new Color(0, 0, 0, 0));
                }
            }
        }
        // Apply uploads the whole texture each time a rectangle changes.
        text.Apply();
    }

    public virtual void Update()
    {
        for (int i = 0; i < screens; i++)
        {
            temps[i] = temps[i] - Time.deltaTime;
            // Idle screens wait up to 1 second between checks; flickering screens wait up to 0.1
            // seconds.
            if (!(temps[i] > 0))
            {
                if (!flickering[i])
                {
                    temps[i] = UnityEngine.Random.Range(0f, 1f);
                }
                else
                {
                    temps[i] = UnityEngine.Random.Range(0f, 0.1f);
                }
                float num = UnityEngine.Random.Range(0f, 1f);
                bool flag = false;
                if (flickering[i])
                {
                    // A flickering screen continues with 75% chance, and an idle screen starts
                    // flickering with 5% chance.
                    flag = !(num > 0.75f);
                }
                else
                {
                    flag = !(num > 0.05f);
                }
                if (flag && !flickering[i])
                {
                    setRect(rects[i], true);
                    states[i] = true;
                }
                // When flickering stops, the screen settles lit with 5% chance, otherwise dark.
                if (!flag)
                {
                    num = UnityEngine.Random.Range(0f, 1f);
                    bool flag2 = !(num > 0.05f);
                    setRect(rects[i], flag2);
                    states[i] = flag2;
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
