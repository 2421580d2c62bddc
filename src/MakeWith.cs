using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// "Made with" screen: the cursor is hidden, tool logos come in, then it fades and loads PulaCena.
/// </summary>
[System.Serializable]
public class MakeWith : MonoBehaviour
{
	public GameObject imagemPelretix;
	public GameObject quadro_Unity;
	public GameObject PostWorkShop ;
	public GameObject ArtWever ;
	public GameObject Gimp ;
	public GameObject Cinema ;
	public GameObject Vue ;
	public GameObject Vegas;
	public GameObject controletempo ;
	public Texture2D blackScreen;
	public string PulaCena;
	public int tempoEspera = 1;
	// Set while the fade to black runs, so further clicks start no second one.
	private bool trocando = false;


	void OnEnable()
	{
		trocando = false;
		// The cursor stays hidden in the next scene; nothing here shows it again.
		Screen.showCursor = false;
		// The logos start from transparent yellow (1,1,0,0) rather than transparent black.
		iTween.ColorFrom(quadro_Unity, new Hashtable() {{ "color" , new Color(1,1,0,0)}});
		iTween.ScaleFrom(quadro_Unity, new Hashtable() {{ "scale" , new Vector3(2f,2f,0f)}, { "time", 0.8f }  });
		iTween.ColorFrom(imagemPelretix, new Hashtable() {{ "color" , new Color(1,1,0,0)}});
		iTween.ScaleFrom(imagemPelretix, new Hashtable() {{ "scale" , new Vector3(2f,2f,0f)}, { "time", 0.6f }  });
		iTween.MoveFrom(PostWorkShop,  new Hashtable() {{ "x" , 3.5f}, { "time", 0.8f }, { "delay" , 0.4f }  });
		iTween.MoveFrom(ArtWever,  new Hashtable() {{ "x" , -0.8f}, { "time", 0.8f }, { "delay" , 0.4f }  });
		iTween.FadeFrom(Gimp,  new Hashtable() {{ "alpha" , 0}, { "time", 0.8f }, { "delay" , 0.4f }  });
		iTween.FadeFrom(Cinema,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 0.7f }  });
		iTween.FadeFrom(Vue,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 0.9f }  });
		iTween.FadeFrom(Vegas,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 1 }  });
		// The switch fires after tempoEspera plus 1 second.
		iTween.FadeFrom(controletempo,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , tempoEspera },{ "easetype", iTween.EaseType.easeInCubic }, { "oncomplete", "SwitchToPulaCena" }, { "oncompletetarget", gameObject }  });
	}
	
	
	/// <summary>
	/// The overlay is destroyed once its 2 s fade is done, and then the scene loads.
	/// </summary>
	public IEnumerator SwitchToPulaCena()
	{
		if (trocando) yield break;
		trocando = true;
		iTween.CameraFadeAdd(blackScreen, 99);
		iTween.CameraFadeTo(1, 2);
		yield return new WaitForSeconds(2);
		iTween.CameraFadeDestroy();
		Application.LoadLevel(PulaCena);
	}
	
	
	/// <summary>
	/// Repeated clicks start coroutines that end at once while the first one runs.
	/// </summary>
	void Update()
	{
		if ( Input.GetMouseButtonDown(0)){
			StartCoroutine(SwitchToPulaCena());
		} 
	}

	void Main()
	{
	}

}
