/*
 * Waits tempo seconds, one by default, with the system cursor hidden, then loads the scene named
 * PulaCena.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class LoadGame_Yield : MonoBehaviour
{
    public int tempo;
    public string PulaCena;
    public LoadGame_Yield() => this.tempo = 1;
    public virtual IEnumerator Main()
    {
        Screen.showCursor = false;
        yield return new WaitForSeconds(this.tempo);
        Application.LoadLevel(this.PulaCena);
    }
}
