using UnityEngine;
using System.Collections;

public class ATitulo_labirinto : MonoBehaviour
{
	public GameObject Titulo_Labirinto;
	public GameObject eXplicaObra;
	public GameObject LocalZennodex;
	public GameObject Submissao;
	public GameObject AutorBeldaNia;

	public Texture2D blackScreen;
	public string PulaCena;
	// Set while the fade to black runs, so further clicks start no second one.
	private bool trocando = false;
	
	void OnEnable(){
		trocando = false;
		// Staggered delays bring in the title first, then each line from below in order.
		iTween.FadeFrom(Titulo_Labirinto , iTween.Hash("alpha", 0, "time" , 1, "delay" , 0.7));
		iTween.MoveFrom (eXplicaObra , iTween.Hash("y" , -0.5 , "delay" , 1.4));	
		iTween.MoveFrom (LocalZennodex , iTween.Hash("y" , -0.5 , "delay" , 1.5));	
		iTween.MoveFrom (Submissao , iTween.Hash("y" , -0.5 , "delay" , 1.8));	
		iTween.MoveFrom (AutorBeldaNia , iTween.Hash("y" , -0.5 , "delay" , 2.1));	

	}
	
	IEnumerator SwitchToPresentationScreen(){
		if (trocando) yield break;
		trocando = true;
		// Depth 99 draws the black fade over the rest of the scene.
		iTween.CameraFadeAdd(blackScreen,99);
		iTween.CameraFadeTo(1, 2);
		yield return new WaitForSeconds (2);
		iTween.CameraFadeDestroy();
		// Holds on black for one more second after the two-second fade before switching scene.
		yield return new WaitForSeconds(1);
		Application.LoadLevel(PulaCena);
	}
	
	void Update () {
	    // Each click starts another transition coroutine; all but the first end at once.
	    if (Input.GetMouseButtonDown(0))
			{
			StartCoroutine ( SwitchToPresentationScreen());
			}
	}
}
