/*
 * Plays a timed intro sequence on ObjectInterToPlay. After the espera delay, the initial animation
 * runs, then the object's ObjetoDanca child motion is switched on and the movie plays with its
 * sound. After the sound's length, the base texture returns, the motion stops and the final
 * animation plays. terminouVideo is false only between the movie's start and its end. For example,
 * with espera 2, a 1.5 s initial clip, a 10 s sound and a 1 s final clip, the movie starts at 3.5
 * s, the base texture is back at 13.5 s, and the sequence ends at 14.5 s.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
[RequireComponent(typeof (AudioSource))]
public class ObjetcVideoTextAutomatico_Controle : MonoBehaviour
{
	public GameObject ObjectInterToPlay;
	public MovieTexture MovieTextureToPlay;
	public Texture TexturaVideoBase;
	public AudioClip AudioVideoToPlay;
	public float espera;
	public GameObject ObjetoAAnimaInicial;
	public string AnimacaoInicial;
	public GameObject ObjetoAAnimaFinal;
	public string AnimacaoFinal;
	private bool terminouVideo = true;
	private bool estaTocando;
	private bool applyedDefaultTexture;
	private ObjetoDanca script;
	
	virtual public IEnumerator Start()
	{
		audio.playOnAwake = false;
		ObjectInterToPlay.renderer.material.mainTexture = TexturaVideoBase;
		// PlayVideoTexture runs as its own coroutine, so its waits are chained after this delay.
		yield return new WaitForSeconds(espera);
		StartCoroutine(PlayVideoTexture());
	}
	
	virtual public IEnumerator PlayVideoTexture()
	{
		ObjetoAAnimaInicial.animation.Play(AnimacaoInicial, PlayMode.StopAll);
		// The wait uses the length of the AnimacaoInicial clip.
		yield return new WaitForSeconds(ObjetoAAnimaInicial.animation.GetClip(AnimacaoInicial).length);
		// GetComponentInChildren also searches this object itself, and the ObjetoDanca it finds
		// only starts moving once it is enabled here.
		script = (ObjetoDanca) gameObject.GetComponentInChildren(typeof(ObjetoDanca));
		script.enabled = true;
		terminouVideo = false;
		// The texture is cast back to MovieTexture and stopped before Play, so each run starts the
		// movie from its beginning.
		ObjectInterToPlay.renderer.material.mainTexture = MovieTextureToPlay;
		ObjectInterToPlay.audio.clip = AudioVideoToPlay;
		((MovieTexture) (ObjectInterToPlay.renderer.material.mainTexture)).Stop();
		((MovieTexture) (ObjectInterToPlay.renderer.material.mainTexture)).Play();
		ObjectInterToPlay.audio.Play();
		StartCoroutine(EsperarVideo());
	}
	
	virtual public IEnumerator EsperarVideo()
	{
		yield return new WaitForSeconds(ObjectInterToPlay.audio.clip.length);
		ObjectInterToPlay.renderer.material.mainTexture = TexturaVideoBase;
		ObjectInterToPlay.audio.Stop();
		print("Renderizando TexturaVideoBase");
		applyedDefaultTexture = true;
		terminouVideo = true;
		script = (ObjetoDanca) gameObject.GetComponentInChildren(typeof(ObjetoDanca));
		script.enabled = false;
		ObjetoAAnimaFinal.animation.Play(AnimacaoFinal, PlayMode.StopAll);
		yield return new WaitForSeconds(ObjetoAAnimaFinal.animation.GetClip(AnimacaoFinal).length);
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
