/*
 * Serializable two-way choice between Forward and Backward.
 */
using UnityEngine;

[System.Serializable]
public enum Direction
{
    Forward,
    Backward
}
