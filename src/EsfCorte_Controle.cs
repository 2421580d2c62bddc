/*
 * Plays a video on a sphere once. A hover that a raycast confirms makes ObjectInteract glow and
 * plays a random cue, and a click plays MovieTextureToPlay with its sound. EsperarVideo then plays
 * ObjetoAAnimar's clip, restores the base texture and writes progress to PlayerPrefs. Each action
 * also needs a found CustomCursor with useCustomCursor set, and needs the static VideoControle to
 * be 1. Every instance shares VideoControle, so once any instance finishes and raises it past 1,
 * no instance reacts until a Start sets it back.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]


public class EsfCorte_Controle : MonoBehaviour {
	
	public GameObject ObjectInteract;
	public GameObject ObjectMovieToPlay;
	public Texture TexturaVideoBase;
	public Texture TexturaOverGlow;
	public AudioClip[] ListSounds;
	public MovieTexture MovieTextureToPlay;
	public AudioClip AudioVideoToPlay;
	public GameObject ObjetoAAnimar;
	public string Animacao;
	
	public bool useCustomCursor = true;
	public int Distancia = 15;
	
	private bool terminouVideo = true;
	private bool estaTocando;	
	private bool applyedDefaultTexture ;
	private CustomCursor customCursor;
	
	private int NumVideosScore;
	/// <summary>
	/// Set on the first accepted click and never cleared here, so each instance plays its video at
	/// most once.
	/// </summary>
	private bool JaRodouVideo;
	
	public static int VideoControle;
	
	

	void Start () {
		audio.playOnAwake = false;
		NumVideosScore = 0;
		VideoControle = 1;
		SaveNumVideosScoreEsfera();
		ObjectMovieToPlay.renderer.material.mainTexture = TexturaVideoBase;
		LeNumVideosScoreEsfera();		
	}
	
	void Awake () {
		// Awake runs before Start; if no CustomCursor exists, customCursor stays null and every
		// hover and click branch below is skipped.
		customCursor = (CustomCursor)FindObjectOfType(typeof(CustomCursor));
	}
	
	public void CheckButton () {
		if( customCursor &&  useCustomCursor   )
			customCursor.ChangeCursor("off");
	}
	
	
	public void SaveNumVideosScoreEsfera() {
		PlayerPrefs.SetInt("NumVideosEsfera",NumVideosScore);
		PlayerPrefs.SetInt("VideoControle",VideoControle);
	}
	
	public void LeNumVideosScoreEsfera() {
		PlayerPrefs.GetInt("NumVideosEsfera");
	}	
	
	
	
	public void OnMouseEnter (){
		
		
		RaycastHit hit = new RaycastHit();
		
		
		
		// The ray is cast from the mouse and limited to Distancia units, so hovering over the
		// object from farther away does nothing.
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		
		
		// The hit is matched by name, so any object named like ObjectMovieToPlay that the ray
		// reaches first also qualifies.
		if( hit.collider.gameObject.name == ObjectMovieToPlay.name && estaTocando==false  && JaRodouVideo==false  && customCursor &&  useCustomCursor && VideoControle == 1){
			
			customCursor.ChangeCursor("over");
			ObjectInteract.renderer.material.mainTexture = TexturaOverGlow;
			
			if(ListSounds.Length>0){
				audio.clip = ListSounds[Random.Range(0, ListSounds.Length)];
				audio.Play();
			}
			
		}
		
		
		if( estaTocando &&  JaRodouVideo  &&  customCursor &&  useCustomCursor && VideoControle == 1)
			customCursor.ChangeCursor("off");
		
	}
	
	
	public void OnMouseDown (){
		RaycastHit hit = new RaycastHit();
		
		
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		
		
		if( hit.collider.gameObject.name == ObjectMovieToPlay.name && estaTocando==false  && JaRodouVideo==false  && customCursor &&  useCustomCursor && VideoControle == 1){
			customCursor.ChangeCursor("off");
			
			
			terminouVideo = false;
			JaRodouVideo = true;
			ObjectMovieToPlay.renderer.material.mainTexture = MovieTextureToPlay;
			ObjectMovieToPlay.audio.clip = AudioVideoToPlay;
			((MovieTexture)ObjectMovieToPlay.renderer.material.mainTexture).Stop();//limpa o buffer
			((MovieTexture)ObjectMovieToPlay.renderer.material.mainTexture).Play();
			ObjectMovieToPlay.audio.Play();
			
			estaTocando = true;
			
			StartCoroutine(EsperarVideo());
			
		}
		
	}
	
	public void OnMouseExit (){

		if( customCursor &&  useCustomCursor)
			customCursor.ChangeCursor("off");
		
		
		
		// While the video plays, the textures and sound are left alone; otherwise ObjectInteract
		// loses its glow and a new random cue is queued for the next hover.
		if( estaTocando==false ){
			ObjectInteract.renderer.material.mainTexture = TexturaVideoBase;
			applyedDefaultTexture=true;
			ObjectMovieToPlay.audio.Stop();
			
			if(ListSounds.Length>0)
				audio.clip = ListSounds[Random.Range(0, ListSounds.Length)];
		}
		
		
	}
	

	
	public IEnumerator EsperarVideo() {
		// Waits for the video's own sound, AudioVideoToPlay, not this object's hover cue.
		yield return new WaitForSeconds (AudioVideoToPlay.length);

		// The total wait is the soundtrack length plus this clip's length, e.g. 12 s of audio and
		// a 3 s clip give 15 s before the sphere resets.
		ObjetoAAnimar.animation.Play(Animacao);
		yield return new WaitForSeconds(ObjetoAAnimar.animation.GetClip(Animacao).length);
		
		ObjectMovieToPlay.renderer.material.mainTexture = TexturaVideoBase;
		ObjectMovieToPlay.audio.Stop();
		applyedDefaultTexture = true;
		
		terminouVideo = true;
		
		
		Terminou();
		
		// Both counters go to PlayerPrefs, where FinalEsferaCorte polls NumVideosEsfera each
		// frame.
		NumVideosScore += 1;
		VideoControle ++;
		SaveNumVideosScoreEsfera();
		
		customCursor.ChangeCursor("off");
		estaTocando = false;
	}
	
	public bool Terminou (){
		return terminouVideo;
	}
}
