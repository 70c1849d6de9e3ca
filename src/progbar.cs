using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Stretches a progress bar along the ground and shows progress through a shader property. Start
/// finds two x positions by raycasting from the bottom screen edge onto the collider of the object
/// named "suelo": posi at the screen corner and posf a quarter of the way in. inv mirrors both
/// points to the right side. The frame and the bar are scaled to the distance between them, and
/// labels and graphics are placed at posf.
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
            ray = Camera.main.ScreenPointToRay(new Vector2(0f, 0f));
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(new Vector2(Screen.width, 0f));
        }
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
            // Screen.width / 4 is integer division, so a width of 1025 gives 256.
            ray = Camera.main.ScreenPointToRay(new Vector2((float)(Screen.width / 4), 0f));
        }
        if (GameObject.Find("suelo").collider.Raycast(ray, out hitInfo, 1000f))
        {
            posf = hitInfo.point.x;
        }
        int i = 0;
        Transform[] labels = label;
        for (int length = labels.Length; i < length; i++)
        {
            Vector3 position = labels[i].position;
            position.x = posf;
            labels[i].position = position;
        }
        Vector3 localScale = marco.localScale;
        // When the ray misses, posi or posf keeps its previous value, which starts at 0.
        localScale.x = Mathf.Abs(posf - posi);
        marco.localScale = localScale;
        Vector3 framePosition = marco.position;
        framePosition.x = posf;
        marco.position = framePosition;
        Vector3 barScale = transform.localScale;
        barScale.x = Mathf.Abs(posf - posi);
        transform.localScale = barScale;
        int j = 0;
        Renderer[] graphics = graphic;
        for (int length = graphics.Length; j < length; j++)
        {
            Vector3 position = graphics[j].transform.position;
            position.x = posf;
            graphics[j].transform.position = position;
        }
    }

    /// <summary>
    /// A p of exactly 0 hides the frame's first child renderer. Each graphic's _Prog is set to 1 -
    /// p, so p = 0.25 gives 0.75.
    /// </summary>
    public virtual void setto(float p, bool show)
    {
        if (p == 0.0)
        {
            marco.GetChild(0).renderer.enabled = false;
        }
        else
        {
            marco.GetChild(0).renderer.enabled = true;
        }
        prog = p;
        int i = 0;
        Renderer[] graphics = graphic;
        int length;
        for (length = graphics.Length; i < length; i++)
        {
            graphics[i].enabled = true;
            graphics[i].material.SetFloat("_Prog", 1 - p);
        }
        int j = 0;
        Transform[] labels = label;
        for (int count = labels.Length; j < count; j++)
        {
            // show controls only the label renderers; the graphics are always turned on.
            labels[j].renderer.enabled = show;
        }
    }

    /// <summary>
    /// Moves the bar and its frame to the same depth coordinate coord.
    /// </summary>
    public virtual void setto2(float coord)
    {
        Vector3 position = transform.position;
        position.z = coord;
        transform.position = position;
        Vector3 framePosition = marco.position;
        framePosition.z = coord;
        marco.position = framePosition;
    }

    public virtual void Main()
    {
    }
}
