/*
 * Turns a pointer's one or two lights on or off together.
 */
using System;
using UnityEngine;

[Serializable()]
public class PointerLights : MonoBehaviour
{
    public Light Light1;
    public Light Light2;
    public virtual void ToggleLights(bool toggle)
    {
        this.Light1.enabled = toggle;
        // Light2 is optional; Light1 must be set.
        if (this.Light2)
        {
            this.Light2.enabled = toggle;
        }
    }
    public virtual void Main()
    {
    }
}
