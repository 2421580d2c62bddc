using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class ITweenOrchestratorTocarVideoOrchestrator : MonoBehaviour 
{
	

	
	
	public GameObject ObjectToPlay;

	public  MovieTexture MovieTextureToPlay;

	public Texture TexturaVideoBase;

	public AudioClip AudioClipToPlay;
	
	
	/// <summary>
	/// Starts true so the step reads as finished before any video is started.
	/// </summary>
	private bool terminouAnimacao = true;

	

	
	// Start shows the base texture, so it counts as applied until a video is played.
	private bool applyedDefaultTexture = true;
	public static bool rodandoVideo = false;
	
	
	public ITweenOrchestratorTocarVideoOrchestrator()
	{
		
		
	}





	
	public virtual void Start ()
	{

		// The base texture is shown until a video is played, unless an orchestrator that
		// started first has already played it.
		if (applyedDefaultTexture)
			ObjectToPlay.renderer.material.mainTexture = TexturaVideoBase;	
		
	}


	public virtual void ExecutarScriptITween ()
	{
			terminouAnimacao = false;
			applyedDefaultTexture = false;
	

			// The texture and clip are assigned before playing so the movie and its sound start
			// together.
			ObjectToPlay.renderer.material.mainTexture = MovieTextureToPlay;
					
			ObjectToPlay.audio.clip = AudioClipToPlay;
		
		
			(ObjectToPlay.renderer.material.mainTexture as MovieTexture).Stop();
			(ObjectToPlay.renderer.material.mainTexture as MovieTexture).Play();
			
			ObjectToPlay.audio.Play();
	}


	public virtual bool Terminou ()
	{
		return terminouAnimacao;
	}
	
	
	public virtual void Update ()
	{
			// applyedDefaultTexture lets the swap back to the base texture happen only once per
			// playback, and is checked first: the base texture is not a MovieTexture.
			if((applyedDefaultTexture == false) && (!(ObjectToPlay.renderer.material.mainTexture as MovieTexture).isPlaying))
				{

					ObjectToPlay.renderer.material.mainTexture = TexturaVideoBase;
					applyedDefaultTexture = true;
					terminouAnimacao = true;
				}
			
			
	}
}
