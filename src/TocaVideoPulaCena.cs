/*
 * Plays the movie texture and AudioToPlay once. After the audio's length, it stores a played flag
 * in PlayerPrefs and loads the last visited level, or CenaToLoad when none is stored.
 */
using UnityEngine;
using System.Collections;

public class TocaVideoPulaCena:MonoBehaviour 
	{
	public AudioClip AudioToPlay;
	public string CenaToLoad;
	/// <summary>
	/// Static, so both flags are shared by every instance and persist across scene loads; once they
	/// are set, a later instance skips the video and loads a level at once.
	/// </summary>
	private static bool TerminouVideo;
	private static bool JaRodouVideo;
	
	void Update()
		{
		if (!JaRodouVideo)
			{
			audio.clip = AudioToPlay; ;
			((MovieTexture)renderer.material.mainTexture).loop = false;
			((MovieTexture)renderer.material.mainTexture).Play();
			audio.Play();
			StartCoroutine (EsperarVideo ());
			JaRodouVideo = true;
			}
		
		if (TerminouVideo) 
			{
			PlayerPrefs.SetInt("JaJogouAntes", 1);				
			if (PlayerPrefs.GetString ("LastLevelVisited", string.Empty) != string.Empty)
				Application.LoadLevel(PlayerPrefs.GetString ("LastLevelVisited", string.Empty));
				else Application.LoadLevel(CenaToLoad);
			}
		}
	
	
	
	
	IEnumerator EsperarVideo()
		{
		yield return new WaitForSeconds(audio.clip.length);
		TerminouVideo = true;
		}

	}
