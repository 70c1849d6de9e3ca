/*
 * Replaces slot 1 of the attached attack component's tex array with a random pick from tex, once
 * at Start and again on each attacked message.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class changeAttackTex : MonoBehaviour
{
    public Texture2D[] tex;

    private attack att;

    public virtual void Start()
    {
        att = (attack)GetComponent(typeof(attack));
        changeTex();
    }

    public virtual void attacked()
    {
        changeTex();
    }

    public virtual void changeTex()
    {
        // The integer Random.Range excludes its upper bound, so every index from 0 to tex.Length -
        // 1 can be picked.
        att.tex[1] = tex[UnityEngine.Random.Range(0, tex.Length)];
    }

    public virtual void Main()
    {
    }
}
