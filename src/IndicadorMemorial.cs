/*
 * Highlights an object under the mouse. On enter, a raycast within Distancia must hit a collider
 * named like IteractivObject before the glow material and a random clip play. On exit, the base
 * material returns and the sound stops. Cursor changes go through the CustomCursor found in the
 * scene.
 */
using System;
using UnityEngine;

[Serializable][RequireComponent(typeof(AudioSource))]
public class IndicadorMemorial : MonoBehaviour
{
	public GameObject IteractivObject;

	public Material MaterialBase;

	public Material MaterialOverGlow;

	public AudioClip[] ListSounds;

	public bool useCustomCursor;

	public int Distancia;

	private bool applyedDefaultTexture;

	private CustomCursor customCursor;

	public IndicadorMemorial()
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
		// Awake runs before Start, so the lookup is done before any mouse event; without a
		// CustomCursor in the scene it stays null and no highlight or cursor change happens.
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
		// Matching is by name, so any object with that name counts; the check below sets the
		// cursor to over even when the ray hit another collider.
		if (raycastHit.collider.gameObject.name == IteractivObject.name && customCursor && useCustomCursor)
		{
			customCursor.ChangeCursor("over");
			IteractivObject.renderer.material = MaterialOverGlow;
			if (ListSounds.Length > 0)
			{
				// The int Random.Range excludes its max, so passing the length picks any clip.
				base.audio.clip = ListSounds[UnityEngine.Random.Range(0, ListSounds.Length)];
				base.audio.Play();
			}
		}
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
			// Stops the hover sound started on this object's own AudioSource.
			base.audio.Stop();
		}
		if (ListSounds.Length > 0)
		{
			base.audio.clip = ListSounds[UnityEngine.Random.Range(0, ListSounds.Length)];
		}
	}

	public virtual void Main()
	{
	}
}
