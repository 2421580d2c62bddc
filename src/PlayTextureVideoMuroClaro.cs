/*
 * Plays a video on a wall, with a hover state and background music that ducks. Hovering within
 * Distancia makes ObjectMuroToPlay glow, fades Musica out and plays a random cue. A click swaps in
 * MovieTextureToPlay and its sound, then starts EsperarVideo, which restores the base texture
 * after the soundtrack's length. Leaving the wall resets everything at once and fades Musica back
 * in. The handlers share terminouVideo and estaTocando, and the coroutines are started by name so
 * StopCoroutine can cancel them.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class PlayTextureVideoMuroClaro : MonoBehaviour{
	
	
	public GameObject ObjectMuroToPlay;
	public MovieTexture MovieTextureToPlay;
	public Texture TexturaVideoBase;
	public Texture TexturaOverGlow;
	public AudioClip AudioClipToPlay;
	public AudioClip[] ListSounds;
	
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
	
	
	public void OnMouseEnter (){
		
		
		RaycastHit hit = new RaycastHit();
		
		
		
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			return;
		}
		
		
		// Hover effects need a found CustomCursor with useCustomCursor set and no video running,
		// and the hit is matched by object name.
		if( hit.collider.gameObject.name == ObjectMuroToPlay.name && customCursor &&  useCustomCursor && terminouVideo ){
			
			customCursor.ChangeCursor("over");
			ObjectMuroToPlay.renderer.material.mainTexture = TexturaOverGlow;
			// Stopping the running fade first keeps a fade-in and a fade-out from both writing
			// Musica's volume.
			StopCoroutine("SoundFade");
			StartCoroutine("SoundFade",false);
			if(ListSounds.Length>0){
				// Random.Range with int arguments excludes the upper bound, so any entry of
				// ListSounds can be picked.
				audio.clip = ListSounds[Random.Range(0, ListSounds.Length)];
				audio.Play();
			}
			
		}
		
		
		if( customCursor &&  useCustomCursor  && estaTocando)
			customCursor.ChangeCursor("over");
	}
	public void OnMouseExit (){
		
		// When the video was playing, this block clears estaTocando, so the next block also runs
		// and repeats the reset.
		if( customCursor &&  useCustomCursor && estaTocando){
			customCursor.ChangeCursor("off");
			// The video is cut short, so its wait must not reset the wall later.
			StopCoroutine("EsperarVideo");
			terminouVideo = true;
			ObjectMuroToPlay.renderer.material.mainTexture = TexturaVideoBase;
			applyedDefaultTexture=true;
			ObjectMuroToPlay.audio.Stop();
			estaTocando = false;
			StopCoroutine("SoundFade");
			StartCoroutine("SoundFade",true);
		}
		if( customCursor &&  useCustomCursor  && estaTocando==false){
			customCursor.ChangeCursor("off");
			terminouVideo = true;
			ObjectMuroToPlay.renderer.material.mainTexture = TexturaVideoBase;
			applyedDefaultTexture=true;
			ObjectMuroToPlay.audio.Stop();
			estaTocando = false;
			StopCoroutine("SoundFade");
			StartCoroutine("SoundFade",true);
		}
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
			
			terminouVideo = false;
			ObjectMuroToPlay.renderer.material.mainTexture = MovieTextureToPlay;
			ObjectMuroToPlay.audio.clip = AudioClipToPlay;
			((MovieTexture)ObjectMuroToPlay.renderer.material.mainTexture).Stop();//limpa o buffer
			((MovieTexture)ObjectMuroToPlay.renderer.material.mainTexture).Play();
			ObjectMuroToPlay.audio.Play();
			
			estaTocando = true;
			
			// Started by name so that OnMouseExit can cancel it with
			// StopCoroutine("EsperarVideo").
			StartCoroutine("EsperarVideo");
			
		}
		
		if( customCursor &&  useCustomCursor && estaTocando==false)
			customCursor.ChangeCursor("over");
		
	}
	
	public IEnumerator EsperarVideo() {
		// Waits for the video's soundtrack, AudioClipToPlay, not the hover cue on this object.
		yield return new WaitForSeconds (AudioClipToPlay.length);
		
		ObjectMuroToPlay.renderer.material.mainTexture = TexturaVideoBase;
		
		applyedDefaultTexture = true;
		
		terminouVideo = true;
		
		estaTocando = false;
		
		Terminou();
	}
	
	
	public bool Terminou (){
		return terminouVideo;
	}
	
	public IEnumerator SoundFade(bool fadeIn) {
		float start = 1.0f;
		float end = 0.0f;
		// Each frame t grows by deltaTime times the rate. With fadeOutTime 2 the rate is 0.5, so
		// at 50 frames per second t grows by 0.01 per frame and the fade takes 100 frames.
		float fadeRate = 1.0f/fadeOutTime;
		if(fadeIn){
			start = 0.0f;
			end= 1.0f;
			fadeRate = 1.0f/fadeInTime;
			
			Musica.audio.volume = 0.0f;
			if( !Musica.audio.isPlaying )
				Musica.audio.Play();
		}
		
		float t = 0.0f;
		while (t < 1.0f) {
			t += Time.deltaTime * (fadeRate);
			// Mathf.Lerp clamps t to 0..1, so the last step lands exactly on end even when t
			// overshoots.
			Musica.audio.volume = Mathf.Lerp(start, end,t);
			yield return null;
		}
		
		if(!fadeIn){
			
			// Only a fade-out stops the music; a fade-in starts it at volume 0 if it was not
			// playing.
			Musica.audio.Stop();
		}
	}
}
