/*
 * Plays a randomly chosen clip from ListSounds on this object's AudioSource for whichever mouse or
 * collision events are switched on, ignoring requests while a clip is still playing.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class PlaySoundEventsRandom : MonoBehaviour
{
	public AudioClip[] ListSounds;
	public bool onMouseClickDown = true;
	public bool onMouseClickUp;
	public bool onMouseEnter;
	public bool onMouseExit;
	public bool onCollision;
	public GameObject ObjectToPlay;
	public int Distancia = 10;
	/// <summary>
	/// True from Play until the clip's length has passed, which keeps clips from overlapping.
	/// </summary>
	private bool estaTocando;
	
	void  Start (){
		audio.playOnAwake = false;	
	}
	
	IEnumerator  ApplySound (){
		if (!estaTocando && ListSounds.Length > 0)
		{
			// Integer Random.Range excludes its upper bound, so the index runs from 0 to Length -
			// 1.
			audio.clip = ListSounds[Random.Range (0, ListSounds.Length)];
			estaTocando = true;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
			estaTocando = false;
		}
	}
	
	void  OnCollisionEnter ( Collision collision  ){
		if (onCollision)
		StartCoroutine (ApplySound());
	}
	
	void  OnMouseEnter (){
		if (onMouseEnter)
		StartCoroutine (ApplySound());
	}
	
	void  OnMouseExit (){
		if (onMouseExit)
		StartCoroutine (ApplySound());
	}
	
	void  OnMouseDown (){
		if (!onMouseClickDown) return;
		RaycastHit hit= new RaycastHit();
		
		// The click counts only if a ray from the main camera through the mouse, at most Distancia
		// units long, hits an object named like ObjectToPlay.
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit,Distancia)) return;
		
		if(hit.collider.gameObject.name == ObjectToPlay.name){
			if(Input.GetMouseButtonDown (0))
			StartCoroutine (ApplySound());
		}
	}
	
	void  OnMouseUp (){
		if (onMouseClickUp)
		StartCoroutine (ApplySound());
	}
}
