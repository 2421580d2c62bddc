using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
public class JumpScene_PortaCollider : MonoBehaviour
{
    public int Delay;
    public string PulaCena;
    public GameObject Esfera;
    public Texture TexturaVideoBase;
    public static bool terminouVideo;
    public JumpScene_PortaCollider()
    {
        // Casting 0.5 to int truncates to 0, so the default Delay is zero seconds unless it is set
        // in the inspector.
        float delaySeconds = (float) (0.5f);
        this.Delay = (int) delaySeconds;
    }
    static JumpScene_PortaCollider()
    {
    }
    /// <summary>
    /// Unity runs this as a coroutine on any collider entering, with no tag check. Both branches
    /// hide the cursor, wait Delay seconds and load PulaCena.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        bool finished = true;
        if (terminouVideo == finished)
        {
            MonoBehaviour.print((object) terminouVideo);
            Screen.showCursor = false;
            yield return (object) new WaitForSeconds((float) this.Delay);
            Application.LoadLevel(this.PulaCena);
        }
        // This branch also shows TexturaVideoBase on the sphere and silences its audio before
        // waiting.
        if (!terminouVideo)
        {
            MonoBehaviour.print((object) terminouVideo);
            Screen.showCursor = false;
            this.Esfera.renderer.material.mainTexture = this.TexturaVideoBase;
            this.Esfera.audio.Stop();
            yield return (object) new WaitForSeconds((float) this.Delay);
            Application.LoadLevel(this.PulaCena);
        }
    }
    public virtual void Main()
    {
    }
}
