/*
 * Plays a video on a wall while dimming the scene around it. Hovering makes ObjectMuroToPlay glow,
 * turns on LuzActive, fades Musica out and plays a random cue. A click plays MovieTextureToPlay
 * with AudioClipToPlay and plays SolAnimado's "SUN_Diminui_LAB01" clip. When EsperarVideo ends
 * after the soundtrack's length, or when the pointer leaves mid-video, the base texture returns,
 * LuzActive turns off and "SUN_Aumenta_LAB01" plays. Leaving always fades Musica back in, and both
 * coroutines are started by name so they can be stopped by name.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class PlayTextureVideoMuroEscuro : MonoBehaviour{
	
	
	public GameObject ObjectMuroToPlay;
	public MovieTexture MovieTextureToPlay;
	public Texture TexturaVideoBase;
	public Texture TexturaOverGlow;
	public AudioClip AudioClipToPlay;
	public AudioClip[] ListSounds;
	public GameObject LuzActive;
	public GameObject SolAnimado;
	public bool useCustomCursor = true;
	public int Distancia = 15;
	public GameObject Musica;
	
	public float fadeInTime = 1.0f; // 1 second transition time
	public float fadeOutTime = 1.0f; // 1 second transition time	
	private bool terminouVideo = true;
	private bool estaTocando;
	private bool applyedDefaultTexture ;
	private CustomCursor customCursor;
	
	void Start () {
		audio.playOnAwake = false;
		ObjectMuroToPlay.renderer.material.mainTexture = TexturaVideoBase;
		
		estaTocando = false;
	}
	void Awake () {
		customCursor = (CustomCursor)FindObjectOfType(typeof(CustomCursor));
	}
	
	public void CheckButton () {
		if( customCursor &&  useCustomCursor   )
			customCursor.ChangeCursor("off");
	}		
	
	void Update () {
	
	}
	
	public void OnMouseEnter (){
		
		
		RaycastHit hit = new RaycastHit();
		
		
		
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		
		
		// Hover reacts only while no video plays; during playback the last check below just keeps
		// the cursor at over.
		if( hit.collider.gameObject.name == ObjectMuroToPlay.name && customCursor &&  useCustomCursor && estaTocando==false ){
			
			customCursor.ChangeCursor("over");
			ObjectMuroToPlay.renderer.material.mainTexture = TexturaOverGlow;
			// SetActiveRecursively switches LuzActive and all its children together.
			LuzActive.SetActiveRecursively(true);
			StopCoroutine("SoundFade");
			StartCoroutine("SoundFade",false);
			if(ListSounds.Length>0){
				audio.clip = ListSounds[Random.Range(0, ListSounds.Length)];
				audio.Play();
			}
			
		}
		
		
		if( customCursor &&  useCustomCursor  && estaTocando)
			customCursor.ChangeCursor("over");
	}
	public void OnMouseExit (){
		
		// Leaving while the video plays cuts it short, stops its wait, restores the sun and light,
		// and brings the music back.
		if( customCursor &&  useCustomCursor && estaTocando){
			
			customCursor.ChangeCursor("off");
			StopCoroutine("EsperarVideo");
			LuzActive.SetActiveRecursively(false);
			SolAnimado.animation.Play("SUN_Aumenta_LAB01");
			
			terminouVideo = true;
			estaTocando = false;
			
			ObjectMuroToPlay.renderer.material.mainTexture = TexturaVideoBase;
			applyedDefaultTexture=true;
			ObjectMuroToPlay.audio.Stop();
			StopCoroutine("SoundFade");
			StartCoroutine("SoundFade",true);
		}
		// This also runs after the block above, because that block clears estaTocando; it switches
		// LuzActive off once more.
		if( customCursor &&  useCustomCursor  && estaTocando==false){
			customCursor.ChangeCursor("off");
			terminouVideo = true;
			ObjectMuroToPlay.renderer.material.mainTexture = TexturaVideoBase;
			applyedDefaultTexture=true;
			ObjectMuroToPlay.audio.Stop();
			LuzActive.SetActiveRecursively(false);
			estaTocando = false;
			StopCoroutine("SoundFade");
			StartCoroutine("SoundFade",true);
		}
		// A new random cue is chosen on each exit, so the next hover may play a different clip
		// when ListSounds has several entries.
		if(ListSounds.Length>0)
			audio.clip = ListSounds[Random.Range(0, ListSounds.Length)];
		
		
	}
	
	
	public void OnMouseDown (){
		
		RaycastHit hit = new RaycastHit();
		
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		
		
		if( hit.collider.gameObject.name == ObjectMuroToPlay.name && customCursor &&  useCustomCursor && estaTocando==false){
			
			customCursor.ChangeCursor("over");
			audio.Stop();
			
			LuzActive.SetActiveRecursively(true);
			
			// Set before the video starts, so any further click fails the estaTocando==false check
			// until the video ends or the pointer leaves.
			estaTocando = true;
			
			terminouVideo = false;
			ObjectMuroToPlay.renderer.material.mainTexture = MovieTextureToPlay;
			ObjectMuroToPlay.audio.clip = AudioClipToPlay;
			((MovieTexture)ObjectMuroToPlay.renderer.material.mainTexture).Stop();
			((MovieTexture)ObjectMuroToPlay.renderer.material.mainTexture).Play();
			ObjectMuroToPlay.audio.Play();
			SolAnimado.animation.Play("SUN_Diminui_LAB01");
			
			
			StartCoroutine("EsperarVideo");
			
		}
		
		// After a successful click estaTocando is true, so this keeps the cursor at over.
		if( customCursor &&  useCustomCursor  && estaTocando)
			customCursor.ChangeCursor("over");
		
	}
	
	public IEnumerator EsperarVideo() {
		// Lasts the video's soundtrack; leaving the wall stops the wait.
		yield return new WaitForSeconds (AudioClipToPlay.length);
		
		ObjectMuroToPlay.renderer.material.mainTexture = TexturaVideoBase;
		SolAnimado.animation.Play("SUN_Aumenta_LAB01");
		
		LuzActive.SetActiveRecursively(false);
		applyedDefaultTexture = true;
		
		terminouVideo = true;
		
		estaTocando = false;
		
		Terminou();
	}	
	
	public bool Terminou (){
		return terminouVideo;
	}
	
	/// <summary>
	/// Fades Musica over fadeInTime or fadeOutTime seconds. A time of 0 gives an infinite rate, so
	/// t passes 1 on the first frame with a nonzero deltaTime and the volume jumps straight to its
	/// end value.
	/// </summary>
	public IEnumerator SoundFade(bool fadeIn) {
		//FADE SOM
		float start = 1.0f;
		float end = 0.0f;
		float fadeRate = 1.0f/fadeOutTime;
		if(fadeIn){
			start = 0.0f;
			end= 1.0f;
			fadeRate = 1.0f/fadeInTime;
			
			Musica.audio.volume = 0.0f;
			if( !Musica.audio.isPlaying )
				Musica.audio.Play();
		}
		
		// With a fade time of 1 at 60 frames per second, t grows by about 0.0167 per frame and
		// reaches 1 after about 60 frames.
		float t = 0.0f;
		while (t < 1.0f) {
			t += Time.deltaTime * (fadeRate);
			Musica.audio.volume = Mathf.Lerp(start, end,t);
			yield return null;
		}
		
		if(!fadeIn){
			
			Musica.audio.Stop();
		}
	}

}
