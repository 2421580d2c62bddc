/*
 * Reveals titles, lists and logos on enable, then fades the camera to black and loads PulaCena,
 * either when controletempo's fade ends or on a click. The trocando flag, cleared in OnEnable,
 * keeps a single fade-and-load running even if the timer fires after a click.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Creditos_A_Audio_03Trid : MonoBehaviour
{
	public GameObject CreditosTitulo ;
	public GameObject CreditosAudioTitulo ;
	public GameObject CreditosLista_01 ;
	public GameObject CreditosLista_02 ;
    public GameObject DralaVik;
	public GameObject Cinema ;
	public GameObject Vue ;
	public GameObject Vegas;
	public GameObject controletempo ;
    public Texture2D blackScreen;
	public string PulaCena;
	public int tempo = 1;
	// Set while the fade to black runs, so further clicks start no second one.
	private bool trocando = false;
	
	void OnEnable()
	{
		trocando = false;
		// ColorFrom is given no time, so iTween's default duration applies; ScaleFrom starts the
		// title at double width and height and zero depth scale.
		iTween.ColorFrom(CreditosTitulo, new Hashtable() {{ "color" , new Color(0,0,0,0)}});
		iTween.ScaleFrom(CreditosTitulo, new Hashtable() {{ "scale" , new Vector3(2f,2f,0f)}, { "time", 0.6f }  });
		iTween.ColorFrom(CreditosAudioTitulo, new Hashtable() {{ "color" , new Color(0,0,0,0)}});
		iTween.ScaleFrom(CreditosAudioTitulo, new Hashtable() {{ "scale" , new Vector3(2f,2f,0f)}, { "time", 0.8f }  });
		iTween.MoveFrom(CreditosLista_01,  new Hashtable() {{ "x" , 3.5f}, { "time", 0.8f }, { "delay" , 0.4f }  });
		iTween.MoveFrom(CreditosLista_02,  new Hashtable() {{ "x" , -0.8f}, { "time", 0.8f }, { "delay" , 0.4f }  });
        iTween.FadeFrom(DralaVik,  new Hashtable() {{ "alpha" , 0}, { "time", 0.8f }, { "delay" , 0.4f }  });
		iTween.FadeFrom(Cinema,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 0.7f }  });
		iTween.FadeFrom(Vue,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 0.9f }  });
		// With no oncompletetarget, iTween sends SwitchToTitleScreen to Vegas itself, not to this
		// object.
		iTween.FadeFrom(Vegas,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 1 }, { "easetype", iTween.EaseType.easeInCubic },{ "oncomplete", "SwitchToTitleScreen"}  });
		// The fixed 10 s delay, the 1 s fade and the 2 s black fade put the scene load about 13 s
		// after enabling.
		iTween.FadeFrom(controletempo,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 10f },{ "easetype", iTween.EaseType.easeInCubic }, { "oncomplete", "SwitchToPresentationScreen" }, { "oncompletetarget", gameObject } });
	}
	
	
	/// <summary>
	/// Waits out the 2 s camera fade so the screen is fully black when the overlay is removed and
	/// the scene loads.
	/// </summary>
	public IEnumerator SwitchToPresentationScreen()
	{
		if (trocando) yield break;
		trocando = true;
        print("Vou ler a Cena");
        iTween.CameraFadeAdd(blackScreen, 99);
        iTween.CameraFadeTo(1, 2);
        yield return new WaitForSeconds(2);
        iTween.CameraFadeDestroy();
        Application.LoadLevel(PulaCena);
    }
	
	
	/// <summary>
	/// Each click starts another coroutine; while one waits, the others end at once.
	/// </summary>
	void Update()
	{
		if ( Input.GetMouseButtonDown(0)){
			StartCoroutine(SwitchToPresentationScreen());
		} 
	}

    void Main()
    {
        iTween.FadeFrom(controletempo, new Hashtable() { { "alpha", 0 }, { "time", 1 }, { "delay", 10f }, { "easetype", iTween.EaseType.easeInCubic }, { "oncomplete", "SwitchToPresentationScreen" }, { "oncompletetarget", gameObject } });
    }

}
