using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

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
        // Sound plays only when a collider enters.
        this.audio.playOnAwake = false;
        this.EsferaColidiu = false;
    }
    /// <summary>
    /// Unity runs this as a coroutine on any collider entering, and each entry restarts the
    /// sequence. With an empty ListSounds nothing happens at all.
    /// </summary>
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (this.ListSounds.Length > ((int) 0))
        {
            this.audio.clip = (AudioClip) this.ListSounds[UnityEngine.Random.Range((int) 0, this.ListSounds.Length)];
            this.audio.Play();
            this.ObjetoHyperbolid.renderer.material = (Material) this.MaterialHyperbolidGlowFinal;
            // The sphere is removed one second later. The sequence does not wait for it.
            UnityEngine.Object.Destroy((UnityEngine.Object) this.EsferaColisao, (float) 1);
            this.ObjetoHyperbolid.animation.Play((string) this.AnimacaoObjetoHyperbolid, PlayMode.StopAll);
            if ((bool) this.ObjetoHyperbolid.animation.isPlaying)
            {
                // The wait uses the length of the clip just played.
                yield return (object) new WaitForSeconds((float) this.ObjetoHyperbolid.animation.GetClip(this.AnimacaoObjetoHyperbolid).length);
            }
            // The wall and the box start together, after the object's animation.
            this.MuroHyperbolid.animation.Play((string) this.AnimacaoMuroHyperbolid, PlayMode.StopAll);
            this.BoxCollidor.animation.Play((string) this.AnimacaoBoxCollidor, PlayMode.StopAll);
            if ((bool) this.BoxCollidor.animation.isPlaying)
            {
                yield return (object) new WaitForSeconds((float) this.BoxCollidor.animation.GetClip(this.AnimacaoBoxCollidor).length);
            }
        }
    }
    public virtual void Main()
    {
    }
}
