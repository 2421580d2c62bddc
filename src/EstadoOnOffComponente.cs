/*
 * Serializable two-way choice, named as enabling or disabling a component.
 */
using UnityEngine;

[System.Serializable]
public enum EstadoOnOffComponente
{
    HabilitarComponente,
    DesabilitarComponente
}
