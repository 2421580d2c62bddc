/*
 * Every frame casts a ray of up to 1 unit from the main camera through the mouse. If it hits an
 * object named like ObjectToPlay, a left click toggles its movie texture between play and pause,
 * and a right click restarts it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Play_Stop_Render : MonoBehaviour
{
	public GameObject ObjectToPlay;
	
	void  Update (){
		
		RaycastHit hit= new RaycastHit();
		
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1)) return;
		
		if(hit.collider.gameObject.name == ObjectToPlay.name){
			if(Input.GetMouseButtonDown (0)){
				playPauseVideo();
			}
			if ( Input.GetMouseButtonDown (1)){
				stopPlayVideo();
			}
		}	
	}
	
	public void playPauseVideo(){
		
		((MovieTexture)ObjectToPlay.renderer.material.mainTexture).loop = true;
		
		if (((MovieTexture)ObjectToPlay.renderer.material.mainTexture).isPlaying)
			((MovieTexture)ObjectToPlay.renderer.material.mainTexture).Pause ();
		else ((MovieTexture)ObjectToPlay.renderer.material.mainTexture).Play ();
		
	}
	
	/// <summary>
	/// Stop followed by Play rewinds the movie and starts it again from the beginning.
	/// </summary>
	public void stopPlayVideo(){
		((MovieTexture)ObjectToPlay.renderer.material.mainTexture).loop = true;
		((MovieTexture)ObjectToPlay.renderer.material.mainTexture).Stop ();
		((MovieTexture)ObjectToPlay.renderer.material.mainTexture).Play ();
		
	}
}
