using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Fits a progress bar between the world x positions under two points on the bottom screen edge,
/// then drives a shader's _Prog value.
/// </summary>
[Serializable]
public class progbar : MonoBehaviour
{
    public float prog;

    public bool inv;

    private float posi;

    private float posf;

    public Renderer[] graphic;

    public Transform[] label;

    public Transform marco;

    public progbar()
    {
    }

    public virtual void Start()
    {
        RaycastHit hitInfo = default(RaycastHit);
        Ray ray = default(Ray);
        if (!inv)
        {
            // The bar starts at the left screen corner, or the right one when inv is set, and ends
            // a quarter of the width in from that side.
            ray = Camera.main.ScreenPointToRay(new Vector2(0f, 0f));
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width, 0f));
        }
        // A ray that misses the "suelo" collider leaves the position at 0.
        if (GameObject.Find("suelo").collider.Raycast(ray, out hitInfo, 1000f))
        {
            posi = hitInfo.point.x;
        }
        if (inv)
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width * 0.75f, 0f));
        }
        else
        {
            // Screen.width / 4 is integer division, so 1001 gives 250.
            ray = Camera.main.ScreenPointToRay(new Vector2((float)(Screen.width / 4), 0f));
        }
        if (GameObject.Find("suelo").collider.Raycast(ray, out hitInfo, 1000f))
        {
            posf = hitInfo.point.x;
        }
        int num = 0;
        Transform[] array = label;
        for (int length = array.Length; num < length; num++)
        {
            Vector3 position = array[num].position;
            position.x = posf;
            array[num].position = position;
        }
        Vector3 localScale = marco.localScale;
        // The frame and the bar are scaled to the absolute span, which works for both directions.
        localScale.x = Mathf.Abs(posf - posi);
        marco.localScale = localScale;
        Vector3 position3 = marco.position;
        position3.x = posf;
        marco.position = position3;
        Vector3 localScale2 = transform.localScale;
        localScale2.x = Mathf.Abs(posf - posi);
        transform.localScale = localScale2;
        int num2 = 0;
        Renderer[] array2 = graphic;
        for (int num3 = array2.Length; num2 < num3; num2++)
        {
            Vector3 position5 = array2[num2].transform.position;
            position5.x = posf;
            array2[num2].transform.position = position5;
        }
    }

    public virtual void setto(float p, bool blo)
    {
        // At exactly zero progress, the first child of the frame is hidden.
        if ((double)p == 0.0)
        {
            marco.GetChild(0).renderer.enabled = false;
        }
        else
        {
            marco.GetChild(0).renderer.enabled = true;
        }
        prog = p;
        int num = 0;
        Renderer[] array = graphic;
        int length;
        for (length = array.Length; num < length; num++)
        {
            array[num].enabled = true;
            // The shader receives the remaining fraction; with p=0.3 it gets 0.7.
            array[num].material.SetFloat("_Prog", 1 - p);
        }
        int num6 = 0;
        Transform[] array2 = label;
        for (int length2 = array2.Length; num6 < length2; num6++)
        {
            array2[num6].renderer.enabled = blo;
        }
    }

    /// <summary>
    /// Moves the bar and the frame to the same depth so they stay aligned.
    /// </summary>
    public virtual void setto2(float coord)
    {
        Vector3 position = transform.position;
        position.z = coord;
        transform.position = position;
        Vector3 position2 = marco.position;
        position2.z = coord;
        marco.position = position2;
    }

    public virtual void Main()
    {
    }
}
