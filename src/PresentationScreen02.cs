/*
 * Runs the intro each time its object is enabled. It turns on the glow, places the two text
 * objects, slides them in and out, and fades the grid in. When the grid fade completes, it
 * activates the title screen and deactivates itself.
 */
using UnityEngine;

[System.Serializable]
public class PresentationScreen02 : MonoBehaviour
{

	public GameObject FundoGrid = null;
	
	
	public GameObject innerGlow = null;
	
	public float tempo_01 = 2F;
	
	public GameObject nomeLabir = null;
	
	public GameObject presentsTextGT = null;
	
	public GameObject titleScreen= null;
	
	private bool estaTocando =false;
	
	
	
	
	//
	// Scripts de Inicio
	//
	
	
	
	public virtual void OnEnable ()
	{
		innerGlow.SetActiveRecursively(true);
		// MoveFrom tweens end where the object stands, so these positions are where both texts
		// arrive.
		nomeLabir.transform.position = new Vector3(0.5f,0.5f,0.5f);
		presentsTextGT.transform.position = new Vector3(0.5f,0.5f,0.5f);
		
		// The grid fades in at 4 seconds, after the text has moved; then the title screen follows.
		iTween.FadeFrom(FundoGrid, iTween.Hash("alpha", 0, "time", 0.6F, "delay", 4F, "oncomplete", "SwitchToTitleScreen", "oncompletetarget", gameObject));
		// Starts at x -0.4 and moves back to the 0.5 set above, after tempo_01 seconds.
		iTween.MoveFrom(nomeLabir, iTween.Hash("x", -0.4f, "time", 0.6F, "delay", tempo_01));
		
		iTween.MoveFrom(presentsTextGT, iTween.Hash("x", 1.2f, "time", 0.6F, "delay", tempo_01));
		// With the default tempo_01 of 2, the entry runs from 2 to 2.6 seconds, and this exit to x
		// -0.2 starts at 2.5 seconds.
		iTween.MoveTo(presentsTextGT, iTween.Hash("x", -0.2f, "time", 0.6F, "delay", 2.5F,"easetype","easeincubic"));
	}
	
	public virtual void SwitchToTitleScreen ()
	{
		titleScreen.SetActiveRecursively(true);
		// Deactivating this object means a later activation runs OnEnable, and the whole intro,
		// again.
		gameObject.SetActiveRecursively(false);
	}
}
