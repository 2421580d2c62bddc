/*
 * On start, tints the background's GUI texture grey at half alpha, then fades it up from alpha 0
 * over two seconds after Tempo seconds.
 */
using UnityEngine;

[System.Serializable]
public class FadeIn : MonoBehaviour {

	public GameObject Fundo = null;
	
	public int Tempo=0;
	
	
	public virtual void Start () {
		
		Fundo.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.5f);
		
		iTween.FadeFrom(Fundo, iTween.Hash("alpha", 0, "time", 2, "delay", Tempo));
		
	}
}
