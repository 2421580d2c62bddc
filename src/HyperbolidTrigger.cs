/*
 * Plays a reveal sequence when a collider enters this trigger. The sequence plays a random sound,
 * switches to the object's final glow material, runs the object's animation, then runs the wall
 * and box animations together. OnTriggerEnter runs as a coroutine, so its waits span frames
 * without blocking, and nothing happens unless ListSounds holds at least one clip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
[RequireComponent(typeof(AudioSource))]
public class HyperbolidTrigger : MonoBehaviour
{
    public GameObject BoxCollidor;
    public string AnimacaoBoxCollidor;
    public GameObject EsferaColisao;
    public GameObject ObjetoHyperbolid;
    public Material MaterialHyperbolidGlowFinal;
    public string AnimacaoObjetoHyperbolid;
    public GameObject MuroHyperbolid;
    public string AnimacaoMuroHyperbolid;
    public AudioClip[] ListSounds;
    private bool EsferaColidiu;
    public virtual void Start()
    {
        this.audio.playOnAwake = false;
        this.EsferaColidiu = false;
    }
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // No tag is checked, so every entry by any collider replays the sequence.
        if (this.ListSounds.Length > 0)
        {
            // Integer Random.Range excludes its upper bound, so with 3 clips the index is 0, 1 or
            // 2.
            this.audio.clip = this.ListSounds[UnityEngine.Random.Range(0, this.ListSounds.Length)];
            this.audio.Play();
            this.ObjetoHyperbolid.renderer.material = this.MaterialHyperbolidGlowFinal;
            // The sphere is removed one second later while the sequence goes on.
            UnityEngine.Object.Destroy(this.EsferaColisao, 1);
            this.ObjetoHyperbolid.animation.Play(this.AnimacaoObjetoHyperbolid, PlayMode.StopAll);
            if (this.ObjetoHyperbolid.animation.isPlaying)
            {
                // The wait uses the length of the clip just played.
                yield return new WaitForSeconds(this.ObjetoHyperbolid.animation.GetClip(this.AnimacaoObjetoHyperbolid).length);
            }
            // The wall and box animations start together, after the object's animation has run its
            // length.
            this.MuroHyperbolid.animation.Play(this.AnimacaoMuroHyperbolid, PlayMode.StopAll);
            this.BoxCollidor.animation.Play(this.AnimacaoBoxCollidor, PlayMode.StopAll);
            if (this.BoxCollidor.animation.isPlaying)
            {
                yield return new WaitForSeconds(this.BoxCollidor.animation.GetClip(this.AnimacaoBoxCollidor).length);
            }
        }
    }
    public virtual void Main()
    {
    }
}
