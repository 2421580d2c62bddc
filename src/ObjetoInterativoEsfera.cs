/*
 * Handles a single click on an object. Hovering glows it with MaterialOverGlowInicial and plays a
 * random clip. A click within Distancia reveals MostraEsfera and sets ClicouNoObjeto, after which
 * hover no longer glows and the cursor stays off. Once EsferaColidiu is true, Update keeps
 * MaterialOverGlowFinal applied, and hover and exit leave the material alone.
 */
using System;
using UnityEngine;

[Serializable][RequireComponent(typeof(AudioSource))]
public class ObjetoInterativoEsfera : MonoBehaviour
{
	public GameObject IteractivObject;

	public Material MaterialBase;

	public Material MaterialOverGlowInicial;

	public Material MaterialOverGlowFinal;

	public AudioClip[] ListSounds;

	public bool useCustomCursor;

	public int Distancia;

	public GameObject MostraEsfera;

	private bool applyedDefaultTexture;

	private CustomCursor customCursor;

	/// <summary>
	/// Set only by OnMouseDown and never cleared here, so the click takes effect once per instance.
	/// </summary>
	private bool ClicouNoObjeto;

	private bool EsferaColidiu;

	public ObjetoInterativoEsfera()
	{
		useCustomCursor = true;
		Distancia = 15;
	}

	public virtual void Start()
	{
		base.audio.playOnAwake = false;
		IteractivObject.renderer.material = MaterialBase;
		ClicouNoObjeto = false;
		// Hidden at start so that only the first click shows it.
		MostraEsfera.gameObject.active = false;
		EsferaColidiu = false;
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

	public virtual void Update()
	{
		// Reapplied every frame while the flag holds, since hover and exit skip their material
		// changes in this state.
		if (EsferaColidiu)
		{
			IteractivObject.renderer.material = MaterialOverGlowFinal;
		}
	}

	public virtual void OnMouseEnter()
	{
		RaycastHit raycastHit = default(RaycastHit);
		if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, Distancia))
		{
			return;
		}
		if (raycastHit.collider.gameObject.name == IteractivObject.name && customCursor && useCustomCursor && !ClicouNoObjeto && !EsferaColidiu)
		{
			customCursor.ChangeCursor("over");
			IteractivObject.renderer.material = MaterialOverGlowInicial;
			if (ListSounds.Length > 0)
			{
				// Random.Range with int bounds excludes the max, so any of the clips is picked.
				base.audio.clip = ListSounds[UnityEngine.Random.Range(0, ListSounds.Length)];
				base.audio.Play();
			}
		}
		if (customCursor && useCustomCursor && ClicouNoObjeto)
		{
			customCursor.ChangeCursor("off");
		}
	}

	public virtual void OnMouseExit()
	{
		if (customCursor && useCustomCursor && !ClicouNoObjeto && !EsferaColidiu)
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

	public virtual void OnMouseDown()
	{
		RaycastHit raycastHit = default(RaycastHit);
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, Distancia))
		{
			// The !ClicouNoObjeto check means later clicks only reset the cursor.
			if (raycastHit.collider.gameObject.name == IteractivObject.name && customCursor && useCustomCursor && !ClicouNoObjeto)
			{
				// The cursor goes to over and then off within the same call, so off is what shows.
				customCursor.ChangeCursor("over");
				base.audio.Stop();
				customCursor.ChangeCursor("off");
				ClicouNoObjeto = true;
				MostraEsfera.gameObject.active = true;
			}
			if (customCursor && useCustomCursor && ClicouNoObjeto)
			{
				customCursor.ChangeCursor("off");
			}
		}
	}

	public virtual void Main()
	{
	}
}
