using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Sends moveAway when hurt by a positive amount.
/// </summary>
[Serializable]
public class ninjamove : MonoBehaviour
{
    private float on;

    private float no;

    private float temp;

    public ninjamove()
    {
        temp = 0.5f;
    }

    public virtual void hurt(float amount)
    {
        // on and no are never set in this class, so they stay 0 and only amount decides.
        if (!(on > 0) && !(no > 0) && !(amount <= 0))
        {
            gameObject.SendMessage("moveAway", 2);
        }
    }

    public virtual void Main()
    {
    }
}
