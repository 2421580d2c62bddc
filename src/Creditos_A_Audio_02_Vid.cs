/*
 * Reveals the video credits on enable and loads the scene named by PulaCena once a timed fade ends
 * or the mouse is clicked. There is no black fade and no guard flag, so the load starts at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Creditos_A_Audio_02_Vid : MonoBehaviour
{
	public GameObject CreditosVideoTitulo ;
	public GameObject CreditosVideoLista_01 ;
	public GameObject CreditosVideoLista_02 ;
	public GameObject CreditosVideoQuad ;
    public GameObject Elvotec;
    public GameObject Huh;
    public GameObject controletempo ;
	public string PulaCena;
	public int tempoEspera = 1;

	void OnEnable()
	{
		iTween.ColorFrom(CreditosVideoTitulo, new Hashtable() {{ "color" , new Color(0,0,0,0)}});
		iTween.ScaleFrom(CreditosVideoTitulo, new Hashtable() {{ "scale" , new Vector3(2f,2f,0f)}, { "time", 0.8f }  });
		iTween.MoveFrom(CreditosVideoLista_01,  new Hashtable() {{ "x" , 3.5f}, { "time", 0.8f }, { "delay" , 0.4f }  });
		iTween.MoveFrom(CreditosVideoLista_02,  new Hashtable() {{ "x" , -0.8f}, { "time", 0.8f }, { "delay" , 0.5f }  });
		iTween.FadeFrom(CreditosVideoQuad,  new Hashtable() {{ "alpha" , 0}, { "time", 0.8f }, { "delay" , 0.6f }  });
		iTween.FadeFrom(Elvotec,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 0.8f }  });
		iTween.FadeFrom(Huh,  new Hashtable() {{ "alpha" , 0}, { "time", 1 }, { "delay" , 0.8f }  });
        // With tempoEspera 1 the fade waits 1 s and lasts 1 s, so the scene loads about 2 s after
        // enabling unless a click comes first.
        iTween.FadeFrom(controletempo, new Hashtable() { { "alpha", 0 }, { "time", 1 }, { "delay", tempoEspera }, { "easetype", iTween.EaseType.easeInCubic }, { "oncomplete", "SwitchToPresentationScreen" }, { "oncompletetarget", gameObject } });
        
	}
    
    /// <summary>
    /// A plain method, so iTween's oncomplete message runs it directly.
    /// </summary>
    public void SwitchToPresentationScreen()
	{
		Application.LoadLevel(PulaCena);
	}
	
	void Update()
	{
		if ( Input.GetMouseButtonDown(0)){
			SwitchToPresentationScreen();
		} 
	}

	void Main()
	{
	}

}
