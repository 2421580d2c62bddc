using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable()]
[RequireComponent(typeof(AudioSource))]
public class MusicTriggerRandom : MonoBehaviour
{
    public AudioClip[] ListSounds;
    public bool onCollision;
    public float fadeInTime;
    public float fadeOutTime;
    private bool estaTocando;
    public MusicTriggerRandom()
    {
        this.onCollision = true;
        this.fadeInTime = (float) 1;
        this.fadeOutTime = (float) 2;
    }
    public virtual void Start()
    {
        // This source is started only by SoundFade, never automatically.
        this.audio.playOnAwake = false;
        // Range with int bounds excludes the maximum, so the index is 0 to Length-1. An empty list
        // leaves the clip unchanged.
        if (!this.estaTocando && this.ListSounds.Length > ((int) 0))
        {
            this.audio.clip = (AudioClip) this.ListSounds[UnityEngine.Random.Range((int) 0, this.ListSounds.Length)];
        }
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        // A new random clip is picked on an entry from any collider, before the Player tag check,
        // but only while no music plays, so a playing track is never switched.
        if (this.ListSounds.Length > ((int) 0) && !this.audio.isPlaying)
        {
            this.audio.clip = (AudioClip) this.ListSounds[UnityEngine.Random.Range((int) 0, this.ListSounds.Length)];
        }
        if (other.tag == ((string) "Player"))
        {
            base.StopCoroutine((string) "SoundFade");
            // Stopping by name first keeps a fade in and a fade out from writing the same volume
            // together.
            base.StartCoroutine("SoundFade", (object) true);
            this.MainThemeToggle(false);
        }
    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == ((string) "Player"))
        {
            base.StopCoroutine((string) "SoundFade");
            base.StartCoroutine("SoundFade", (object) false);
            this.MainThemeToggle(true);
        }
    }
    public virtual void MainThemeToggle(bool fadeIn)
    {
        GameObject gameObject = (GameObject) GameObject.Find((string) "MainTheme");
        if ((bool) ((UnityEngine.Object) gameObject))
        {
            // The main theme is driven through its MusicTrigger component, not this class.
            UnityRuntimeServices.Invoke(gameObject.GetComponent(typeof(MusicTrigger)), "StopCoroutine", new object[] { (object) "SoundFade" }, typeof(MonoBehaviour));
            UnityRuntimeServices.Invoke(gameObject.GetComponent(typeof(MusicTrigger)), "StartCoroutine", new object[] { (object) "SoundFade", (object) fadeIn }, typeof(MonoBehaviour));
        }
    }
    public virtual IEnumerator SoundFade(bool fadeIn)
    {
        float start = (float) 1;
        float end = (float) 0;
        // The rate is 1/fadeTime per second. For example, fadeOutTime 2 gives 0.5 per second, so
        // the fade takes 2 s.
        float thisFadeTime = (float) 1 / this.fadeOutTime;
        if (fadeIn)
        {
            start = (float) 0;
            end = (float) 1;
            thisFadeTime = (float) 1 / this.fadeInTime;
            // A fade in always restarts from silence. Play is called only if the source is idle.
            this.audio.volume = (float) 0;
            if (!((bool) this.audio.isPlaying))
            {
                this.audio.Play();
            }
        }
        float t = (float) 0;
        while (t < ((float) 1))
        {
            t += Time.deltaTime * thisFadeTime;
            // Lerp clamps t, so the final frame lands exactly on end.
            this.audio.volume = Mathf.Lerp(start, end, t);
            yield return (object) null;
        }
        if (!fadeIn)
        {
            // The source stops only once a fade out completes.
            this.audio.Stop();
        }
    }
    public virtual void Main()
    {
    }
}
