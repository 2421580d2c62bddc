/*
 * Plays the Animacao clip on ObjetoAAnimar, waits for that clip's length, then enables the first
 * ObjetoDanca component found on this object or its children.
 */
using UnityEngine;
using System.Collections;


public class AnimaPlaneVd_A : MonoBehaviour {
	
	public GameObject ObjetoAAnimar;
	public string Animacao;

	private ObjetoDanca script;
	
	public IEnumerator Main (){
			
		ObjetoAAnimar.animation.Play(Animacao);
		yield return new WaitForSeconds(ObjetoAAnimar.animation.GetClip(Animacao).length);
		
		script = (ObjetoDanca)gameObject.GetComponentInChildren(typeof(ObjetoDanca));
		script.enabled = true;
		
		print(script);
		
		
	}
	

}
