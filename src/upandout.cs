/*
 * Makes the object rise at speed units per second while its colour fades out, then destroys it
 * after life seconds.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class upandout : MonoBehaviour
{
    public Renderer rend;

    public float life;

    public float speed;

    public float colorSpeed;

    private Color col;

    private float al;

    private float prog;

    public upandout()
    {
        al = 1f;
        life = 1f;
        speed = 1f;
        colorSpeed = 0.9f;
    }

    public virtual void Start()
    {
        col = rend.material.color;
    }

    public virtual void Update()
    {
        prog += colorSpeed * Time.deltaTime;
        // Lerp clamps prog to 1. At colorSpeed 0.9 a full fade takes about 1.11 s, so with the
        // default life of 1 s the object is removed at about 0.1 alpha.
        al = Mathf.Lerp(1f, 0, prog);
        Color color = col;
        color.a = al;
        rend.material.color = color;
        // The tint keeps the RGB read in Start, and only alpha changes.
        Vector3 position = transform.position;
        position.y = transform.position.y + speed * Time.deltaTime;
        transform.position = position;
        life -= Time.deltaTime;
        if (!(life > 0))
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
