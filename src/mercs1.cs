using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Switches between two behaviours according to the block state of the blocker that the movement
/// component holds.
/// </summary>
[Serializable]
public class mercs1 : MonoBehaviour
{
    public Behaviour disable;

    public Behaviour other;

    public Texture2D changeTex;

    public Renderer rendere;

    private blocker blocker;

    private bool lastBlock;

    public mercs1()
    {
    }

    public virtual void Start()
    {
        blocker = ((movement)GetComponent(typeof(movement))).blocker;
    }

    public virtual void Update()
    {
        // The texture changes to changeTex whenever blocker.block differs from lastBlock.
        if (lastBlock != blocker.block)
        {
            rendere.material.mainTexture = changeTex;
        }
        // Exactly one of the two behaviours is enabled each frame: other while blocking and
        // disable otherwise.
        disable.enabled = !blocker.block;
        other.enabled = blocker.block;
    }

    public virtual void Main()
    {
    }
}
