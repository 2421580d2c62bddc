/*
 * Waits for a target number of finished sphere videos, then runs a closing sequence. Start zeroes
 * the NumVideosEsfera and VideoControle keys in PlayerPrefs, and Update polls NumVideosEsfera
 * every frame. When it matches, Update resets the count and starts AnimaEsferaFinal. That
 * coroutine removes the dancing component, plays two sphere clips and opens three walls, then
 * destroys the walls, the sphere and the lights.
 */
using UnityEngine;
using System.Collections;

public class FinalEsferaCorte : MonoBehaviour {
	
	public GameObject ObjetoEsferaCorte;
	public string AnimacaoUm;
	public string AnimacaoDois;
	
	public GameObject DestruirScriptObjeto;
	
	public GameObject MuroAbre_01;
	public string Muro_01Animacao;
	
	public GameObject MuroAbre_02;
	public string Muro_02Animacao;
	
	public GameObject MuroAbre_03;
	public string Muro_03Animacao;
	
	public GameObject MostraEsfera;
	
	public int EsperaPorNumVideos;
	
	public GameObject EsferaCorteDestruir;
	
	public GameObject DestruirLuz01Esfera;
	public GameObject DestruirLuz02Esfera;
	
	private int NumVideosScore;
	


	public void Start () {
		 NumVideosScore = 0;
		int videoVariavel = 0;
		PlayerPrefs.SetInt("NumVideosEsfera",NumVideosScore);
		PlayerPrefs.SetInt("VideoControle",videoVariavel);	
	}

	void Update () {
		PlayerPrefs.GetInt("NumVideosEsfera");
		NumVideosScore = PlayerPrefs.GetInt("NumVideosEsfera");
		// The stored count is zeroed before the coroutine starts, so for a positive target the
		// sequence starts once each time the target is reached.
		if(NumVideosScore == EsperaPorNumVideos){
			
			NumVideosScore = 0;
			PlayerPrefs.SetInt("NumVideosEsfera",NumVideosScore);
			
			StartCoroutine(AnimaEsferaFinal());

		
		}
		
			
	}
	
	public IEnumerator AnimaEsferaFinal() {
		NumVideosScore = 0;
		// GetComponentInChildren also searches DestruirScriptObjeto itself and returns only the
		// first ObjetoDanca found.
		Component script = DestruirScriptObjeto.GetComponentInChildren(typeof(ObjetoDanca));
		Destroy(script);
				
		ObjetoEsferaCorte.animation.Play(AnimacaoUm);
		// If the clip failed to start, the wait is skipped; otherwise it lasts the clip just played.
		if( ObjetoEsferaCorte.animation.isPlaying )
			yield return new WaitForSeconds(ObjetoEsferaCorte.animation.GetClip(AnimacaoUm).length);
		
		MostraEsfera.active = true;
		ObjetoEsferaCorte.animation.Play(AnimacaoDois);
		if( ObjetoEsferaCorte.animation.isPlaying )
			yield return new WaitForSeconds(ObjetoEsferaCorte.animation.GetClip(AnimacaoDois).length);	
		
		MuroAbre_01.animation.Play(Muro_01Animacao);	
		MuroAbre_02.animation.Play(Muro_02Animacao);	
		MuroAbre_03.animation.Play(Muro_03Animacao);
		
		// The three wall clips play together, and only the second wall's clip length is awaited
		// before all three are destroyed.
		if( MuroAbre_02.animation.isPlaying )
			yield return new WaitForSeconds(MuroAbre_02.animation.GetClip(Muro_02Animacao).length);
		
		Destroy(MuroAbre_01);
		Destroy(MuroAbre_02);
		Destroy(MuroAbre_03);
		
		Destroy(EsferaCorteDestruir);
		
		Destroy(DestruirLuz01Esfera);
		Destroy(DestruirLuz02Esfera);
		
	}

}
