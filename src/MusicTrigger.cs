using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// RequireComponent guarantees the AudioSource that this.audio uses.
/// </summary>
[Serializable()]
[RequireComponent(typeof(AudioSource))]
public class MusicTrigger : MonoBehaviour
{
    public float fadeInTime;
    public float fadeOutTime;
    public MusicTrigger()
    {
        this.fadeInTime = (float) 1;
        this.fadeOutTime = (float) 2;
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == ((string) "Player"))
        {
            // Stopping by name first keeps a fade in and a fade out from writing the same volume
            // at once. Only string-started coroutines can be stopped this way, so both calls use
            // the name.
            base.StopCoroutine((string) "SoundFade");
            base.StartCoroutine("SoundFade", (object) true);
            // The MainTheme object fades the opposite way: out while the player is inside this
            // area, back in on exit.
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
            UnityRuntimeServices.Invoke(gameObject.GetComponent(typeof(MusicTrigger)), "StopCoroutine", new object[] { (object) "SoundFade" }, typeof(MonoBehaviour));
            UnityRuntimeServices.Invoke(gameObject.GetComponent(typeof(MusicTrigger)), "StartCoroutine", new object[] { (object) "SoundFade", (object) fadeIn }, typeof(MonoBehaviour));
        }
    }
    public virtual IEnumerator SoundFade(bool fadeIn)
    {
        float start = (float) 1;
        float end = (float) 0;
        // The rate is 1/fadeTime per second, so t reaches 1 after fadeTime seconds. For example, 2
        // s gives 0.5 per second. A zero time gives an infinite rate, so the fade ends on the
        // first frame.
        float thisFadeTime = (float) 1 / this.fadeOutTime;
        if (fadeIn)
        {
            start = (float) 0;
            end = (float) 1;
            thisFadeTime = (float) 1 / this.fadeInTime;
            // A fade in always restarts from silence, even if the clip is already playing.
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
            // Lerp clamps t, so overshooting 1 on the last frame still lands exactly on end.
            this.audio.volume = Mathf.Lerp(start, end, t);
            yield return (object) null;
        }
        if (!fadeIn)
        {
            // The source stops only once a fade out completes. An interrupted fade leaves it
            // playing.
            this.audio.Stop();
        }
    }
    public virtual void Main()
    {
    }
}
