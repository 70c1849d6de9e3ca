/*
 * Picks the scenario's ground: it chooses a random scenario when requested, then applies the
 * texture, tiling and offset stored for it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ground : MonoBehaviour
{
    public bool force;

    public int numForce;

    public Texture2D[] tex;

    public Vector2[] tilings;

    public Vector2[] offset;

    public ground()
    {
        numForce = 5;
    }

    /// <summary>
    /// Setting the scenario in Awake lets Start methods that read statics.scenario see the chosen
    /// value.
    /// </summary>
    public virtual void Awake()
    {
        if (statics.randomScenario)
        {
            statics.scenario = UnityEngine.Random.Range(0, tex.Length);
        }
    }

    public virtual void Start()
    {
        // tex, tilings and offset are indexed by scenario, so each needs an entry for every
        // scenario value in use.
        renderer.material.SetTexture("_MainTex", tex[statics.scenario]);
        renderer.material.mainTextureScale = tilings[statics.scenario];
        renderer.material.mainTextureOffset = offset[statics.scenario];
    }

    public virtual void Main()
    {
    }
}
