/*
 * Places a collectible skull that the player clicks, then plays a short fading two-frame effect
 * where it was clicked. Start removes the skull at once if statics already marks its index as
 * collected, or if it belongs to another scenario. OnMouseDown hides the skull, records it through
 * statics.PickSkull and starts fxTime. From then on Update runs the countdown and the frame
 * toggle, and OnGUI draws the effect.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GoldenSkullIngame : MonoBehaviour
{
    public int index;

    public int scenario;

    public Texture2D[] tex;

    private float fxTime;

    private float fxOrigTime;

    private float fxRelSize;

    private float animInterval;

    private float animTime;

    private bool animState;

    private Vector3 centerPosition;

    public GoldenSkullIngame()
    {
        fxOrigTime = 3f;
        fxRelSize = 0.2f;
        animInterval = 0.1f;
    }

    public virtual void Start()
    {
        if (statics.skulls[index])
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        else if (statics.scenario != scenario && scenario != -1)
        {
            // A scenario of -1 keeps the skull in every scenario; any other value keeps it only
            // when it equals statics.scenario.
            UnityEngine.Object.Destroy(gameObject);
        }
        else
        {
            setEnable(true);
        }
    }

    public virtual void setEnable(bool mode)
    {
        collider.enabled = true;
        renderer.enabled = true;
    }

    public virtual void Update()
    {
        if (!(fxTime <= 0))
        {
            fxTime -= Time.deltaTime;
            animTime -= Time.deltaTime;
            if (!(animTime >= 0))
            {
                // animState flips once per animInterval (0.1 s), so OnGUI alternates between
                // tex[0] and tex[1] at that rate.
                animTime = animInterval;
                animState = !animState;
            }
            if (!(fxTime > 0))
            {
                UnityEngine.Object.Destroy(gameObject);
            }
        }
    }

    public virtual void OnMouseDown()
    {
        renderer.enabled = false;
        collider.enabled = false;
        fxTime = fxOrigTime;
        // Input.mousePosition puts its origin at the bottom-left, so OnGUI flips y to GUI
        // coordinates, whose origin is at the top-left.
        centerPosition = Input.mousePosition;
        statics.PickSkull(index);
    }

    public virtual void OnGUI()
    {
        if (!(fxTime <= 0))
        {
            // Alpha falls linearly from 1 to 0 over the 3 s effect.
            GUI.color = new Color(1f, 1f, 1f, fxTime / fxOrigTime);
            // The square's side is fxRelSize of the screen height, centred on the click: with a
            // height of 600 and a click at (400,200) the side is 120 and the rect is (340, 340,
            // 120, 120).
            Rect position = new Rect(centerPosition.x - Screen.height * fxRelSize / 2f, Screen.height - centerPosition.y - Screen.height * fxRelSize / 2f, fxRelSize * Screen.height, fxRelSize * Screen.height);
            int frame;
            if (animState)
            {
                frame = 0;
            }
            else
            {
                frame = 1;
            }
            GUI.DrawTexture(position, tex[frame]);
        }
    }

    public virtual void Main()
    {
    }
}
