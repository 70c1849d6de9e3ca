/*
 * Empty serializable component: no fields, no methods, no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class spreader : MonoBehaviour {
}
