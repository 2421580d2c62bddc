/*
 * Uses the same main-theme crossfade as the fixed-track trigger, but picks its track at random
 * from ListSounds. Start preloads a random clip, and entries choose a new one only while nothing
 * plays. The Player tag drives a fade-in on entry and a fade-out on exit. The MainTheme object is
 * driven through its MusicTrigger component, so it must carry one. With an empty ListSounds no
 * clip is ever assigned here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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
        this.fadeInTime = 1;
        this.fadeOutTime = 2;
    }
    public virtual void Start()
    {
        // Turned off so nothing plays before the Player enters.
        this.audio.playOnAwake = false;
        if (!this.estaTocando && this.ListSounds.Length > 0)
        {
            // Integer Random.Range excludes its upper bound, so with 4 clips the index is 0 to 3.
            this.audio.clip = this.ListSounds[UnityEngine.Random.Range(0, this.ListSounds.Length)];
        }
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        // A new random clip is picked on an entry from any collider, before the Player tag check,
        // but only while no music plays, so a playing track is never switched.
        if (this.ListSounds.Length > 0 && !this.audio.isPlaying)
        {
            this.audio.clip = this.ListSounds[UnityEngine.Random.Range(0, this.ListSounds.Length)];
        }
        if (other.tag == "Player")
        {
            base.StopCoroutine("SoundFade");
            base.StartCoroutine("SoundFade", true);
            this.MainThemeToggle(false);
        }
    }
    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            base.StopCoroutine("SoundFade");
            base.StartCoroutine("SoundFade", false);
            this.MainThemeToggle(true);
        }
    }
    public virtual void MainThemeToggle(bool fadeIn)
    {
        GameObject mainTheme = GameObject.Find("MainTheme");
        if (mainTheme)
        {
            // GetComponent<MusicTrigger> is used, so the main theme object needs a MusicTrigger,
            // not this class.
            mainTheme.GetComponent<MusicTrigger>().StopCoroutine("SoundFade");
            mainTheme.GetComponent<MusicTrigger>().StartCoroutine("SoundFade", fadeIn);
        }
    }
    public virtual IEnumerator SoundFade(bool fadeIn)
    {
        float start = 1;
        float end = 0;
        // Fade-out also starts at full volume, whatever the current volume is.
        float fadeRate = 1 / this.fadeOutTime;
        if (fadeIn)
        {
            start = 0;
            end = 1;
            fadeRate = 1 / this.fadeInTime;
            this.audio.volume = 0;
            if (!this.audio.isPlaying)
            {
                this.audio.Play();
            }
        }
        float t = 0;
        while (t < 1)
        {
            // With fadeOutTime 2, t reaches 1 after about 2 seconds, and the volume falls linearly
            // from 1 to 0.
            t += Time.deltaTime * fadeRate;
            this.audio.volume = Mathf.Lerp(start, end, t);
            yield return null;
        }
        if (!fadeIn)
        {
            // Stopping only at the end of the fade leaves the source silent, which lets the next
            // entry pick a new random clip.
            this.audio.Stop();
        }
    }
    public virtual void Main()
    {
    }
}
