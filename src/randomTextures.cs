using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Gives a character one random look by using a single index across all its texture sets. The index
/// is drawn from a1's length, so every array needs at least that many entries.
/// </summary>
[Serializable]
public class randomTextures : MonoBehaviour
{
    public Texture2D[] a1;

    public Texture2D[] a2;

    public Texture2D[] p1;

    public Texture2D[] p2;

    public Texture2D[] p3;

    public Texture2D[] dead;

    public randomTextures()
    {
    }

    /// <summary>
    /// This runs in Awake so the textures are in place before the other components start.
    /// </summary>
    public virtual void Awake()
    {
        int index = UnityEngine.Random.Range(0, a1.Length);
        ((movement)GetComponent(typeof(movement))).corpseT = dead[index];
        attack attack = (attack)GetComponent(typeof(attack));
        attack.tex[0] = a1[index];
        attack.tex[1] = a2[index];
        // The child renderers start on a1 and p1, the first frames that attack and piernas also
        // receive.
        transform.Find("graph/graphic1").renderer.material.mainTexture = a1[index];
        piernas piernas = (piernas)transform.Find("graph").transform.Find("graphic2").GetComponent(typeof(piernas));
        piernas.tex[0] = p1[index];
        piernas.tex[1] = p2[index];
        piernas.tex[2] = p3[index];
        transform.Find("graph/graphic2").renderer.material.mainTexture = p1[index];
    }

    public virtual void Main()
    {
    }
}
