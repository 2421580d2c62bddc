/*
 * On Start, plays Musica's AudioSource in a loop; Musica must have an AudioSource.
 */
using System;
using UnityEngine;

[Serializable()]
public class audio_PlayPause : MonoBehaviour
{
    public GameObject Musica;
    public virtual void Start() => this.TocaMusica();
    public virtual void TocaMusica()
    {
        this.Musica.audio.loop = true;
        this.Musica.audio.Play();
    }
    public virtual void Main()
    {
    }
}
