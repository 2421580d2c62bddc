using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class PointerLights : MonoBehaviour
{
    public Light Light1;
    public Light Light2;
    /// <summary>
    /// Light1 must be assigned. Light2 is optional and skipped when missing.
    /// </summary>
    public virtual void ToggleLights(bool toggle)
    {
        ((Behaviour) this.Light1).enabled = (bool) toggle;
        if ((bool) ((UnityEngine.Object) this.Light2))
        {
            ((Behaviour) this.Light2).enabled = (bool) toggle;
        }
    }
    public virtual void Main()
    {
    }
}
