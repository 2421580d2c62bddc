/*
 * Loads the scene named PulaCena after Delay seconds whenever a collider enters this trigger, with
 * the system cursor hidden. The static terminouVideo, shared by every instance, decides whether
 * the sphere Esfera is first given TexturaVideoBase and silenced before the wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class JumpScene_PortaCollider : MonoBehaviour
{
    public int Delay;
    public string PulaCena;
    public GameObject Esfera;
    public Texture TexturaVideoBase;
    /// <summary>
    /// Static, so one value is shared by all instances; this class only reads it.
    /// </summary>
    public static bool terminouVideo;
    public JumpScene_PortaCollider()
    {
        // The default Delay is zero seconds unless it is set in the inspector.
        this.Delay = 0;
    }
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (terminouVideo)
        {
            MonoBehaviour.print(terminouVideo);
            Screen.showCursor = false;
            yield return new WaitForSeconds(this.Delay);
            Application.LoadLevel(this.PulaCena);
        }
        if (!terminouVideo)
        {
            MonoBehaviour.print(terminouVideo);
            Screen.showCursor = false;
            // This happens only when terminouVideo is false: the sphere shows the base texture and
            // its audio stops.
            this.Esfera.renderer.material.mainTexture = this.TexturaVideoBase;
            this.Esfera.audio.Stop();
            yield return new WaitForSeconds(this.Delay);
            Application.LoadLevel(this.PulaCena);
        }
    }
    public virtual void Main()
    {
    }
}
