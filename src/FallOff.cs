/*
 * Serializable choice among three falloff shapes: Gauss, Linear and Needle.
 */
using UnityEngine;

[System.Serializable]
public enum FallOff
{
    Gauss,
    Linear,
    Needle
}
