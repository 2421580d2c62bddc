/*
 * Highlights an object on hover. A click within Distancia runs a timed sequence: a child
 * RotateObject_Y is enabled, the AnimaTopos animation plays, a child ObjetoDanca is removed, the
 * wall animation plays, and then the wall and the interactive object are destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable][RequireComponent(typeof(AudioSource))]
public class TopMoebius_A : MonoBehaviour
{
	public GameObject IteractivObject;

	public Material MaterialBase;

	public Material MaterialOverGlow;

	public AudioClip[] ListSounds;

	public bool useCustomCursor;

	public int Distancia;

	public GameObject AnimaTopos;

	public string ToposAnimacao;

	public GameObject MuroAbre_01;

	public string Muro_01Animacao;

	private bool applyedDefaultTexture;

	private CustomCursor customCursor;

	public TopMoebius_A()
	{
		useCustomCursor = true;
		Distancia = 15;
	}

	public virtual void Start()
	{
		base.audio.playOnAwake = false;
		IteractivObject.renderer.material = MaterialBase;
	}

	public virtual void Awake()
	{
		customCursor = (CustomCursor)FindObjectOfType(typeof(CustomCursor));
	}

	public virtual void CheckButton()
	{
		if (customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("off");
		}
	}

	public virtual void OnMouseEnter()
	{
		RaycastHit raycastHit = default(RaycastHit);
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, Distancia))
		{
			return;
		}
		if (raycastHit.collider.gameObject.name == IteractivObject.name && customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("over");
			IteractivObject.renderer.material = MaterialOverGlow;
			if (ListSounds.Length > 0)
			{
				base.audio.clip = ListSounds[UnityEngine.Random.Range(0, ListSounds.Length)];
				base.audio.Play();
			}
		}
		// Reached whenever the raycast hits anything, so the cursor shows over even off target.
		if (customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("over");
		}
	}

	public virtual void OnMouseExit()
	{
		if (customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("off");
			IteractivObject.renderer.material = MaterialBase;
			applyedDefaultTexture = true;
			base.audio.Stop();
		}
		if (ListSounds.Length > 0)
		{
			base.audio.clip = ListSounds[UnityEngine.Random.Range(0, ListSounds.Length)];
		}
	}

	/// <summary>
	/// Unity runs an IEnumerator OnMouseDown as a coroutine, which lets the yields below pause the
	/// sequence across frames.
	/// </summary>
	public virtual IEnumerator OnMouseDown()
	{
		RaycastHit hit = default(RaycastHit);
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Distancia))
		{
			if (hit.collider.gameObject.name == IteractivObject.name && customCursor && useCustomCursor)
			{
				customCursor.ChangeCursor("over");
				// GetComponentInChildren also searches this GameObject itself; if it returns null,
				// the next line throws.
				RotateObject_Y script = (RotateObject_Y)GetComponentInChildren(typeof(RotateObject_Y));
				script.enabled = true;
				base.audio.Stop();
				customCursor.ChangeCursor("off");
				// The object rotates for three seconds before the animation starts.
				yield return new WaitForSeconds(3f);
				AnimaTopos.animation.Play(ToposAnimacao, PlayMode.StopAll);
				// When Play did not start the clip, the wait is skipped and the sequence moves on
				// at once.
				if (AnimaTopos.animation.isPlaying)
				{
					// The wait uses the length of the named ToposAnimacao clip.
					yield return new WaitForSeconds(AnimaTopos.animation.GetClip(ToposAnimacao).length);
				}
				ObjetoDanca dance = (ObjetoDanca)GetComponentInChildren(typeof(ObjetoDanca));
				// Destroying the component rather than its GameObject leaves the child in place.
				Destroy(dance);
				MuroAbre_01.animation.Play(Muro_01Animacao, PlayMode.StopAll);
				if (MuroAbre_01.animation.isPlaying)
				{
					yield return new WaitForSeconds(MuroAbre_01.animation.GetClip(Muro_01Animacao).length);
				}
				// Both objects are destroyed only after the wall clip's length has passed, so the
				// opening can be seen.
				Destroy(MuroAbre_01);
				Destroy(IteractivObject);
			}
		}
	}

	public virtual void Main()
	{
	}
}
