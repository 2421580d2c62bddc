using UnityEngine;
using System.Collections;

public class Agradece_03_Nome_TXT_JumpScene : MonoBehaviour
{
	public GameObject NomeAgradecimento;
	public GameObject TextoAgradecimento;
	public GameObject controletempo;
	public string PulaCena;
	public int tempoEspera = 1;
	public Texture2D blackScreen;
	// Set while the fade to black runs, so further clicks start no second one.
	private bool trocando = false;
	
	
	void OnEnable(){
		trocando = false;
		iTween.FadeFrom(NomeAgradecimento,iTween.Hash("alpha" , 0 , "time" , 0.8 , "delay" , 1));	
		iTween.MoveFrom (TextoAgradecimento,iTween.Hash("x" , 3.5 , "time" , 0.8 , "delay" , 0.4));	
		// Fade acts as a timer; completion triggers SwitchToProximoGrupo, which loads PulaCena.
		iTween.FadeFrom (controletempo,iTween.Hash( "alpha" ,0, "time",1, "delay" , tempoEspera , "easetype" , "easeincubic" , "oncomplete" , "SwitchToProximoGrupo" , "oncompletetarget" , gameObject));			
	}
	

	
	IEnumerator SwitchToProximoGrupo(){
		if (trocando) yield break;
		trocando = true;
	    iTween.CameraFadeAdd(blackScreen,99);
		iTween.CameraFadeTo(1, 2);
		// The scene is left once the two-second fade is done.
		yield return new WaitForSeconds (2);
		iTween.CameraFadeDestroy();
		// Deactivating stops this Update, so further clicks cannot start another load.
		gameObject.SetActiveRecursively(false);
		Application.LoadLevel(PulaCena);
	}
	

	void Update () {
	    if (Input.GetMouseButtonDown(0))
			{
			StartCoroutine(SwitchToProximoGrupo());
			}
	}
}
