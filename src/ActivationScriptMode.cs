/*
 * Serializable set of choices naming what can activate a script.
 */
using UnityEngine;

[System.Serializable]
public enum ActivationScriptMode
{
    None,
    OnStart,
    OnMouseLeftRayCast,
    OnMouseRightRayCast,
    OnMouseMidleRayCast,
    OnTriggerEnter,
    OnTriggerExit,
    OnEventkey
}
