/*
 * Shows the base texture on ObjectToPlayVideo and, after espera seconds, swaps in the movie and
 * its audio clip. When the movie's duration has passed, the base texture is put back and the sound
 * stops. terminouVideo is false only while the movie runs.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
[RequireComponent(typeof (AudioSource))]
public class ObjetcVideoTextAutomatico_NoAudio : MonoBehaviour
{
	public GameObject ObjectToPlayVideo;
	public MovieTexture MovieTextureToPlay;
	public Texture TexturaVideoBase;
	public AudioClip AudioVideoToPlay;
	public float espera;
	private bool terminouVideo = true;
	private bool estaTocando;
	private bool applyedDefaultTexture;
	
	virtual public IEnumerator Start()
	{
		audio.playOnAwake = false;
		ObjectToPlayVideo.renderer.material.mainTexture = TexturaVideoBase;
		yield return new WaitForSeconds(espera);
		// PlayVideoTexture is a plain method and starts the EsperarVideo timer itself.
		PlayVideoTexture();
	}
	
	virtual public void PlayVideoTexture()
	{
		terminouVideo = false;
		// The movie is stopped and then played, so it always starts from its beginning.
		ObjectToPlayVideo.renderer.material.mainTexture = MovieTextureToPlay;
		ObjectToPlayVideo.audio.clip = AudioVideoToPlay;
		((MovieTexture) (ObjectToPlayVideo.renderer.material.mainTexture)).Stop();
		((MovieTexture) (ObjectToPlayVideo.renderer.material.mainTexture)).Play();
		ObjectToPlayVideo.audio.Play();
		StartCoroutine(EsperarVideo());
	}
	
	virtual public IEnumerator EsperarVideo()
	{
		// The video runs for its own duration, with or without an audio clip.
		yield return new WaitForSeconds(MovieTextureToPlay.duration);
		ObjectToPlayVideo.renderer.material.mainTexture = TexturaVideoBase;
		ObjectToPlayVideo.audio.Stop();
		applyedDefaultTexture = true;
		terminouVideo = true;
		Terminou();
	}
	
	virtual public bool Terminou()
	{
		return terminouVideo;
	}
	
	virtual public void Main()
	{
	}
}
