/*
 * Animates a credits title and a video quad in when enabled, then activates ProximoGrupo either
 * when a timer fade on controletempo ends or at once on a left click.
 */
using UnityEngine;

public class Agradece_01_Titulo : MonoBehaviour
{
	public GameObject CreditosTitulo;
	public GameObject CreditosVideoQuad;
	public GameObject ProximoGrupo;
	public GameObject controletempo;
	public int tempoEspera = 1;
	
	void OnEnable(){
		
		iTween.ColorFrom(CreditosTitulo , iTween.Hash("color", new Color (0, 0, 0, 0)));
		iTween.ScaleFrom (CreditosTitulo,iTween.Hash("scale" , new Vector3 (2,2,0) , "time" , 0.6));	
		iTween.FadeFrom (CreditosVideoQuad,iTween.Hash("alpha" , 0 , "time" , 0.8 , "delay" , 0.8));	
		// controletempo acts as a timer here: with the default tempoEspera of 1, its one-second
		// fade completes two seconds after enabling.
		iTween.FadeFrom (controletempo,iTween.Hash( "alpha" ,0, "time",1, "delay" , tempoEspera , "easetype" , "easeincubic" , "oncomplete" , "SwitchToProximoGrupo" , "oncompletetarget" , gameObject));			
	}
	

	
	public void SwitchToProximoGrupo(){
		ProximoGrupo.SetActiveRecursively(true);
	}
	
	void Update () {
	    if (Input.GetMouseButtonDown(0))
			{
			SwitchToProximoGrupo();
			}
	}
}
