using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Assigns tex to the material, then toggles the renderer on and off at random intervals.
/// </summary>
[Serializable]
public class flicker : MonoBehaviour
{
    public Texture2D tex;

    private float timer;

    public flicker()
    {
    }

    public virtual void Start()
    {
        renderer.material.mainTexture = tex;
    }

    public virtual void Update()
    {
        timer -= Time.deltaTime;
        if (!(timer > 0))
        {
            renderer.enabled = !renderer.enabled;
            // timer starts at 0, so the first Update toggles at once; each later toggle waits
            // between 0.01 and 0.5 s.
            timer = UnityEngine.Random.Range(0.01f, 0.5f);
        }
    }

    public virtual void Main()
    {
    }
}
