/*
 * Cycles the renderer's main texture through tex, advancing one frame every ratio seconds.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class alternator : MonoBehaviour
{
    public Texture2D[] tex;

    public Renderer rend;

    public float ratio;

    public bool invertible;

    public Texture2D[] texInv;

    private int index;

    private float timer;

    public alternator()
    {
        ratio = 0.5f;
    }

    public virtual void Update()
    {
        timer -= Time.deltaTime;
        if (!(timer > 0))
        {
            timer = ratio;
            if (rend)
            {
                // The texInv set is used only when invertible is on and the object's tag is not
                // "0". index wraps at tex.Length, so texInv needs at least as many entries as tex.
                if (gameObject.tag == "0" || !invertible)
                {
                    rend.material.SetTexture("_MainTex", tex[index]);
                }
                else
                {
                    rend.material.SetTexture("_MainTex", texInv[index]);
                }
            }
            // The index advances even when rend is unset, so the cycle keeps running.
            index++;
            if (index >= tex.Length)
            {
                index = 0;
            }
        }
    }

    public virtual void Main()
    {
    }
}
