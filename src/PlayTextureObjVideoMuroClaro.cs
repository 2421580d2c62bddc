using UnityEngine;
using System.Collections;

/// <summary>
/// Hovering shows a glow texture and random sound; clicking plays the movie on ObjectToPlayVideo
/// for the length of its sound, AudioClipToPlay.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class PlayTextureObjVideoMuroClaro : MonoBehaviour
{
	public GameObject ObjectToPlayVideo;
	public GameObject ObjectInteractive;
	public MovieTexture MovieTextureToPlay;
	public Texture TexturaVideoBase;
	public Texture TexturaOverGlow;
	public AudioClip AudioClipToPlay;
	public AudioClip[] ListSounds;
	private bool terminouVideo = true;
	private bool estaTocando;
	private bool applyedDefaultTexture;
	private CustomCursor customCursor;
	public bool useCustomCursor;

	// Use this for initialization
	void Start ()
	{
		audio.playOnAwake = false;
		ObjectToPlayVideo.renderer.material.mainTexture = TexturaVideoBase;
		 	
	}
	
	void Awake()
	{
		// May find no CustomCursor; every cursor call checks for null first.
		customCursor = FindObjectOfType(typeof(CustomCursor)) as CustomCursor;
	}
	
	public void CheckButton() {
    if (customCursor && useCustomCursor)
    customCursor.ChangeCursor("off");
    }
	
	void OnMouseEnter ()
	{
		if (customCursor && useCustomCursor)
        customCursor.ChangeCursor("over");
           
		// While a video is running, hover keeps the movie texture instead of the glow.
		if(!terminouVideo) ObjectToPlayVideo.renderer.material.mainTexture = MovieTextureToPlay;
		// The glow and sound apply only when no video is running.
		if(terminouVideo){
		ObjectToPlayVideo.renderer.material.mainTexture = TexturaOverGlow;
		StartCoroutine (ApplySound ());
			}
	}
	
	void OnMouseExit ()
	{
		if (customCursor && useCustomCursor)
        customCursor.ChangeCursor("off");
		
		if(!terminouVideo) ObjectToPlayVideo.renderer.material.mainTexture = MovieTextureToPlay;
		if(terminouVideo){
		ObjectToPlayVideo.renderer.material.mainTexture = TexturaVideoBase;
		audio.Stop();
		estaTocando = false;
		// Preselects a clip on exit, when there is one.
		if (ListSounds.Length > 0)
			audio.clip = ListSounds[Random.Range (0, ListSounds.Length)];
		}
	}
	
	IEnumerator ApplySound()
	{
		if (!estaTocando && ListSounds.Length > 0)
		{
			audio.clip = ListSounds[Random.Range (0, ListSounds.Length)];
			estaTocando = true;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
			estaTocando = false;
		}
	}

	void OnMouseDown ()
	{
		// Stops any hover sound so it does not play over the video's audio.
		audio.Stop();
		terminouVideo = false;
		ObjectToPlayVideo.renderer.material.mainTexture = MovieTextureToPlay; 
		ObjectToPlayVideo.audio.clip = AudioClipToPlay;
		((MovieTexture)ObjectToPlayVideo.renderer.material.mainTexture).Stop ();
		((MovieTexture)ObjectToPlayVideo.renderer.material.mainTexture).Play ();
		ObjectToPlayVideo.audio.Play();
		// A click while a video plays restarts it, so the earlier wait is stopped.
		StopCoroutine ("EsperarVideo");
		StartCoroutine ("EsperarVideo");
	}
	
	public bool Terminou()
	{
		return terminouVideo;
	}
	
	IEnumerator EsperarVideo()
	{
		// Waits for the video's sound, AudioClipToPlay, not the hover clip on this object.
		yield return new WaitForSeconds(AudioClipToPlay.length);
		ObjectToPlayVideo.renderer.material.mainTexture = TexturaVideoBase;
		applyedDefaultTexture = true;
		terminouVideo = true;
	    Terminou();
	}
}
