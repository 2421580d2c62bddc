/*
 * Fades in a thank-you name and slides its text in from x 3.5 when enabled. After a timer fade or
 * a left click, it fades the camera to black over two seconds, turns this group off and turns
 * ProximoGrupo on.
 */
using UnityEngine;
using System.Collections;

public class Agradece_02_Nome_TXT : MonoBehaviour
{
	public GameObject NomeAgradecimento;
	public GameObject TextoAgradecimento;
	public GameObject controletempo;
	public GameObject ProximoGrupo;
	public int tempoEspera = 1;
	
	public Texture2D blackScreen;
	// Set while the fade to black runs, so further clicks start no second one.
	private bool trocando = false;


	void OnEnable(){
		// Cleared on each enable so the group can be shown again and make its transition again.
		trocando = false;
		iTween.FadeFrom(NomeAgradecimento,iTween.Hash("alpha" , 0 , "time" , 0.8 , "delay" , 1));	
		iTween.MoveFrom (TextoAgradecimento,iTween.Hash("x" , 3.5 , "time" , 0.8 , "delay" , 0.4));	
		// When this fade completes, iTween calls SwitchToProximoGrupo on this object; with
		// tempoEspera 1 that is two seconds after enabling.
		iTween.FadeFrom (controletempo,iTween.Hash( "alpha" ,0, "time",1, "delay" , tempoEspera , "easetype" , "easeincubic" , "oncomplete" , "SwitchToProximoGrupo" , "oncompletetarget" , gameObject));			
	}
	

	IEnumerator SwitchToProximoGrupo(){
		if (trocando) yield break;
		trocando = true;
	    iTween.CameraFadeAdd(blackScreen,99);
		iTween.CameraFadeTo(1, 2);
		// The overlay is removed once the two-second fade is done.
		yield return new WaitForSeconds (2);
		iTween.CameraFadeDestroy();
		gameObject.SetActiveRecursively(false);
		ProximoGrupo.SetActiveRecursively(true);
	}
	

	void Update () {
	    if (Input.GetMouseButtonDown(0))
			{
			StartCoroutine(SwitchToProximoGrupo());
			}
	}
}
