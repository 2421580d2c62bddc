/*
 * Crossfades between this object's music and a global main theme as the Player moves through the
 * trigger. Entering fades this source in and the main theme out, and leaving does the reverse. The
 * main theme is the GameObject named MainTheme, which must carry its own MusicTrigger so that its
 * SoundFade coroutine can be driven from here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
[RequireComponent(typeof(AudioSource))]
public class MusicTrigger : MonoBehaviour
{
    public float fadeInTime;
    public float fadeOutTime;
    public MusicTrigger()
    {
        this.fadeInTime = 1;
        this.fadeOutTime = 2;
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The fade is started by name so that stopping it by name cancels any fade still
            // running before the new one begins.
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
            mainTheme.GetComponent<MusicTrigger>().StopCoroutine("SoundFade");
            mainTheme.GetComponent<MusicTrigger>().StartCoroutine("SoundFade", fadeIn);
        }
    }
    public virtual IEnumerator SoundFade(bool fadeIn)
    {
        float start = 1;
        float end = 0;
        // A fade-out runs from full volume to 0 over fadeOutTime seconds. It starts at 1 even if
        // the volume was lower.
        float fadeRate = 1 / this.fadeOutTime;
        if (fadeIn)
        {
            start = 0;
            end = 1;
            fadeRate = 1 / this.fadeInTime;
            // Volume drops to 0 before Play so the track starts silent.
            this.audio.volume = 0;
            if (!this.audio.isPlaying)
            {
                this.audio.Play();
            }
        }
        float t = 0;
        while (t < 1)
        {
            // t grows by frame time over fade time. For example, with fadeInTime 1 at 60 fps it
            // gains about 0.0167 per frame and ends after about 60 frames. Lerp clamps t, so the
            // last step lands exactly on end.
            t += Time.deltaTime * fadeRate;
            this.audio.volume = Mathf.Lerp(start, end, t);
            yield return null;
        }
        if (!fadeIn)
        {
            // Only a fade-out stops the source, once the volume has reached 0.
            this.audio.Stop();
        }
    }
    public virtual void Main()
    {
    }
}
