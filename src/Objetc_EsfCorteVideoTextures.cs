/*
 * Runs a series of one-shot videos across several instances, where only the instance whose
 * NumeroVideo equals the shared VideoControle responds. Hovering shows TexturaOverGlow on
 * ObjectInteract and plays a random hover sound. A click plays the movie and AudioVideoToPlay on
 * ObjectMovieToPlay. When that sound's length has passed, the base texture returns, and the score
 * and VideoControle both go up by one and are saved to PlayerPrefs. Update reloads VideoControle
 * from PlayerPrefs each frame. For example, after the video with NumeroVideo 0 ends, VideoControle
 * is saved as 1, so the instance with NumeroVideo 1 becomes the active one.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
[RequireComponent(typeof (AudioSource))]
public class Objetc_EsfCorteVideoTextures : MonoBehaviour
{
	public GameObject ObjectInteract;
	public GameObject ObjectMovieToPlay;
	public Texture TexturaVideoBase;
	public Texture TexturaOverGlow;
	public AudioClip[] ListSounds;
	public MovieTexture MovieTextureToPlay;
	public AudioClip AudioVideoToPlay;
	public bool useCustomCursor = true;
	public int Distancia = 15;
	public int NumeroVideo;
	private bool terminouVideo = true;
	private bool estaTocando;
	private bool applyedDefaultTexture;
	private CustomCursor customCursor;
	private int NumVideosScore;
	private bool JaRodouVideo;
	/// <summary>
	/// Static, so every instance shares one value, and each instance's Update overwrites it with
	/// the saved one.
	/// </summary>
	public static int VideoControle;
	
	virtual public void Start()
	{
		audio.playOnAwake = false;
		ObjectMovieToPlay.renderer.material.mainTexture = TexturaVideoBase;
	}
	
	virtual public void Awake()
	{
		customCursor = (CustomCursor) FindObjectOfType(typeof(CustomCursor));
	}
	
	virtual public void CheckButton()
	{
		if (customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("off");
		}
	}
	
	virtual public void Update()
	{
		PlayerPrefs.GetInt("VideoControle");
		VideoControle = PlayerPrefs.GetInt("VideoControle");
	}
	
	virtual public void SaveNumVideosScoreEsfera()
	{
		PlayerPrefs.SetInt("NumVideosEsfera", NumVideosScore);
		PlayerPrefs.SetInt("VideoControle", VideoControle);
	}
	
	virtual public void LeNumVideosScoreEsfera()
	{
		PlayerPrefs.GetInt("NumVideosEsfera");
		NumVideosScore = PlayerPrefs.GetInt("NumVideosEsfera");
	}
	
	virtual public void OnMouseEnter()
	{
		RaycastHit hit = default(RaycastHit);
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		if ((hit.collider.gameObject.name == ObjectMovieToPlay.name) && (estaTocando == false) && (JaRodouVideo == false))
		{
			if (customCursor && useCustomCursor && VideoControle == NumeroVideo)
			{
				customCursor.ChangeCursor("over");
				ObjectInteract.renderer.material.mainTexture = TexturaOverGlow;
				if (ListSounds.Length > 0)
				{
					// The int overload of Random.Range excludes its upper bound, so with 3 sounds
					// the index is 0, 1 or 2, and the guard above skips an empty array.
					audio.clip = ListSounds[UnityEngine.Random.Range(0, ListSounds.Length)];
					audio.Play();
				}
			}
		}
		if (estaTocando == true && JaRodouVideo == true)
		{
			if (customCursor && useCustomCursor && VideoControle == NumeroVideo)
			{
				customCursor.ChangeCursor("off");
			}
		}
	}
	
	virtual public void OnMouseDown()
	{
		RaycastHit hit = default(RaycastHit);
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		if ((hit.collider.gameObject.name == ObjectMovieToPlay.name) && (estaTocando == false) && (JaRodouVideo == false))
		{
			if (customCursor && useCustomCursor && VideoControle == NumeroVideo)
			{
				customCursor.ChangeCursor("off");
				terminouVideo = false;
				// The saved count is read before playback so that the increment in EsperarVideo
				// builds on it: a saved 2 becomes 3.
				LeNumVideosScoreEsfera();
				ObjectMovieToPlay.renderer.material.mainTexture = MovieTextureToPlay;
				ObjectMovieToPlay.audio.clip = AudioVideoToPlay;
				((MovieTexture) (ObjectMovieToPlay.renderer.material.mainTexture)).Stop();
				((MovieTexture) (ObjectMovieToPlay.renderer.material.mainTexture)).Play();
				ObjectMovieToPlay.audio.Play();
				// Nothing in this class resets estaTocando, so once clicked, an instance never
				// plays its video again or shows the hover glow.
				estaTocando = true;
				// The wait lasts the video's own sound, AudioVideoToPlay, not the last hover sound.
				StartCoroutine(EsperarVideo());
			}
		}
	}
	
	virtual public void OnMouseExit()
	{
		// Before a click, leaving restores the movie object's base texture. During or after
		// playback, only the cursor is reset.
		if (!estaTocando && customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("off");
			ObjectMovieToPlay.renderer.material.mainTexture = TexturaVideoBase;
			ObjectMovieToPlay.audio.Stop();
		}
		if (estaTocando == true && customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("off");
		}
	}
	
	virtual public IEnumerator EsperarVideo()
	{
		yield return new WaitForSeconds(AudioVideoToPlay.length);
		ObjectMovieToPlay.renderer.material.mainTexture = TexturaVideoBase;
		ObjectMovieToPlay.audio.Stop();
		applyedDefaultTexture = true;
		terminouVideo = true;
		NumVideosScore = NumVideosScore + 1;
		VideoControle = VideoControle + 1;
		SaveNumVideosScoreEsfera();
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
