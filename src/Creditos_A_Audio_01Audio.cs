/*
 * Plays a staggered reveal of the credits items on enable, then, after a timed fade or a click,
 * fades the camera to black and hands over to ProximoGrupo. The trocando flag lets only one switch
 * run per enable, and OnEnable clears it so the group can switch again after being re-enabled.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Creditos_A_Audio_01Audio : MonoBehaviour
{
	public GameObject CreditosAudioTitulo ;
	public GameObject CreditosLista_01 ;
	public GameObject CreditosLista_02 ;
	public GameObject CreditosVideoQuad ;
    public GameObject DralaVik;
    public GameObject controletempo ;
    public GameObject ProximoGrupo;
	public int tempoEspera = 1;
    public Texture2D blackScreen;
	// Set while the fade to black runs, so further clicks start no second one.
	private bool trocando = false;


	void OnEnable()
	{
		trocando = false;
		iTween.ColorFrom(CreditosAudioTitulo, new Hashtable() {{ "color" , new Color(0,0,0,0)}});
		iTween.ScaleFrom(CreditosAudioTitulo, new Hashtable() {{ "scale" , new Vector3(2f,2f,0f)}, { "time", 0.8f }  });
		iTween.MoveFrom(CreditosLista_01,  new Hashtable() {{ "x" , 3.5f}, { "time", 0.8f }, { "delay" , 0.4f }  });
		iTween.MoveFrom(CreditosLista_02,  new Hashtable() {{ "x" , -0.8f}, { "time", 0.8f }, { "delay" , 0.6f }  });
		iTween.FadeFrom(CreditosVideoQuad,  new Hashtable() {{ "alpha" , 0}, { "time", 0.8f }, { "delay" , 0.8f }  });
		iTween.FadeFrom(DralaVik,  new Hashtable() {{ "alpha" , 0}, { "time", 0.8f }, { "delay" , 1}  });
		// This delay-10 fade has no oncomplete, so only the tempoEspera fade below starts the
		// switch.
		iTween.FadeFrom(controletempo,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 10 }   });
        // oncomplete calls SwitchToPresentationScreen through iTween's message, which starts the
        // coroutine.
        iTween.FadeFrom(controletempo, new Hashtable() { { "alpha", 0 }, { "time", 1 }, { "delay",tempoEspera}, { "easetype", iTween.EaseType.easeInCubic }, { "oncomplete", "SwitchToPresentationScreen" }, { "oncompletetarget", gameObject } });
	}


    /// <summary>
    /// Black overlay at depth 99 fades in over 2 s and is destroyed once the fade is done.
    /// </summary>
    public IEnumerator SwitchToPresentationScreen()
    {
        // A second click, or the timer firing after a click, lands here and ends without adding a
        // second overlay.
        if (trocando) yield break;
        trocando = true;
        iTween.CameraFadeAdd(blackScreen, 99);
        iTween.CameraFadeTo(1, 2);
        // The wait matches CameraFadeTo's 2 s, so the screen is fully black before the overlay is
        // removed and the groups swap.
        yield return new WaitForSeconds(2);
        iTween.CameraFadeDestroy();
        gameObject.SetActiveRecursively(false);
        ProximoGrupo.SetActiveRecursively(true);
    }


    void Update()
    {
        if ( Input.GetMouseButtonDown(0)){
            	StartCoroutine(SwitchToPresentationScreen());
        } 
    }

    void Main()
    {
    }
}
