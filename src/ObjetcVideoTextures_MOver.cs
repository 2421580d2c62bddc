/*
 * Plays a movie and its sound on ObjectInterToPlay while the mouse is over this object, and
 * restores the base texture and stops the sound when the mouse leaves. Awake looks up the
 * CustomCursor before Start runs. Each mouse enter restarts EsperarVideo, which puts the base
 * texture back after the clip's length even if the mouse stays over the object.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
[RequireComponent(typeof (AudioSource))]
public class ObjetcVideoTextures_MOver : MonoBehaviour
{
	public GameObject ObjectInterToPlay;
	public MovieTexture MovieTextureToPlay;
	public Texture TexturaVideoBase;
	public AudioClip AudioVideoToPlay;
	public bool useCustomCursor = true;
	public int Distancia = 15;
	private bool terminouVideo = true;
	private bool estaTocando;
	private bool applyedDefaultTexture;
	private CustomCursor customCursor;
	
	virtual public void Start()
	{
		audio.playOnAwake = false;
		ObjectInterToPlay.renderer.material.mainTexture = TexturaVideoBase;
	}
	
	virtual public void Awake()
	{
		// If no CustomCursor exists this stays null, and each cursor call below is skipped through
		// Unity's object-to-bool test.
		customCursor = (CustomCursor) FindObjectOfType(typeof(CustomCursor));
	}
	
	virtual public void CheckButton()
	{
		if (customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("off");
		}
	}
	
	virtual public void OnMouseEnter()
	{
		RaycastHit hit = default(RaycastHit);
		// The ray runs from the camera through the mouse and reaches at most Distancia units, 15
		// by default, so a farther object gets no response.
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		// Only the cursor change depends on the hit object's name. The movie starts whenever the
		// ray hits any collider within range.
		if (hit.collider.gameObject.name == ObjectInterToPlay.name)
		{
			if (customCursor && useCustomCursor)
			{
				customCursor.ChangeCursor("over");
			}
		}
		terminouVideo = false;
		ObjectInterToPlay.renderer.material.mainTexture = MovieTextureToPlay;
		ObjectInterToPlay.audio.clip = AudioVideoToPlay;
		((MovieTexture) (ObjectInterToPlay.renderer.material.mainTexture)).Stop();
		((MovieTexture) (ObjectInterToPlay.renderer.material.mainTexture)).Play();
		ObjectInterToPlay.audio.Play();
		// Every mouse enter starts the wait anew, so an earlier wait cannot reset the texture
		// during a later playback.
		StopCoroutine("EsperarVideo");
		StartCoroutine("EsperarVideo");
	}
	
	virtual public void OnMouseExit()
	{
		if (customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("off");
		}
		ObjectInterToPlay.renderer.material.mainTexture = TexturaVideoBase;
		ObjectInterToPlay.audio.Stop();
	}
	
	virtual public IEnumerator EsperarVideo()
	{
		// Waits for the video's sound, AudioVideoToPlay, the clip played on ObjectInterToPlay.
		yield return new WaitForSeconds(AudioVideoToPlay.length);
		ObjectInterToPlay.renderer.material.mainTexture = TexturaVideoBase;
		ObjectInterToPlay.audio.Stop();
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
