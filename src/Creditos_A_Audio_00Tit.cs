/*
 * Animates a credits title in each time the object is enabled, then activates ProximoGrupo when a
 * timed fade ends or the mouse is clicked.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Creditos_A_Audio_00Tit : MonoBehaviour
{

    public GameObject CreditosTitulo ;
    public GameObject ProximoGrupo ;
    public GameObject controletempo ;
    public int tempoEspera = 1;

    void OnEnable()
    {
        iTween.ColorFrom(CreditosTitulo, new Hashtable() {{ "color" , new Color(0,0,0,0)}});
        iTween.ScaleFrom(CreditosTitulo, new Hashtable() {{ "scale" , new Vector3(2f,2f,0f)}, { "time", 0.6f }  });
        // The fade on controletempo serves only as a timer: with tempoEspera 1 it ends about 2 s
        // after enabling and calls back here.
        iTween.FadeFrom(controletempo, new Hashtable() {{ "alpha" , 0}, { "time", 1 },{ "delay" , tempoEspera},{ "easetype", iTween.EaseType.easeInCubic},{ "oncomplete", "SwitchToProximoGrupo" }, { "oncompletetarget", gameObject }  });
    }
    public void SwitchToProximoGrupo()
    {
        ProximoGrupo.SetActiveRecursively (true);
    }

    void Update()
    {
        if ( Input.GetMouseButtonDown(0)){
            	SwitchToProximoGrupo();
        } 
    }

    void Main()
    {
    }

}
