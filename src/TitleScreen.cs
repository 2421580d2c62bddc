/*
 * Animates the title screen each time it is enabled. On a left click it fades the camera to black
 * and loads the scene named by PulaCena. OnEnable resets the switching flag, hides the inner glow
 * and staggers the entrances: the splats first, the boxes and face at 0.4 s, the titles from 0.7
 * to 1.1 s, and the six text lines from 1.4 to 1.9 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TitleScreen : MonoBehaviour
{
	public GameObject splatTexture = null;
	
	public GameObject splatLine_Quadro = null;
	
	public GameObject Box_Back_01 = null;
	
	public GameObject Box_Line_Athena = null;
	
	public GameObject  AthenaFace = null;
	
	public GameObject Box_TitleBIG = null;
	
	public GameObject Box_TitleICabu = null;
	
	public GameObject Box_NuPHG = null;
	
	public GameObject TextLine01 = null;
	public GameObject TextLine02 = null;
	public GameObject TextLine03 = null;
	public GameObject TextLine04 = null;
	public GameObject TextLine05 = null;
	public GameObject TextLine06 = null;
	
	
	public GameObject presentationScreen = null;
	
	public Texture2D blackScreen;
	
	public GameObject innerGlow = null;
	
	public string PulaCena = null;
	
	public int tempo = 1;
	
	// Set while the fade to black runs, so further clicks start no second one.
	private bool trocando = false;
	
	
	//
	// Scripts de Inicio
	//
	
	
	
	public virtual void  OnEnable ()
	
	{
		// Cleared on each enable, so a re-shown screen accepts a new click.
		trocando = false;
		
		// Starts from transparent yellow and returns to the current color, while the scale shrinks
		// from double.
		iTween.ColorFrom (splatTexture, iTween.Hash("color",new Color(1,1,0,0)));
		iTween.ScaleFrom (splatTexture, iTween.Hash("scale",new Vector3(2,2,0),"time",0.6F));
	
		innerGlow.SetActiveRecursively(false);
			
	
		iTween.ColorFrom (splatLine_Quadro, iTween.Hash("color",new Color(1,1,0,0)));
		iTween.ScaleFrom (splatLine_Quadro, iTween.Hash("scale",new Vector3(2,2,0),"time",0.8F));

		iTween.MoveFrom (Box_Back_01, iTween.Hash("x",3.5f,"time",0.8F,"delay",0.4F));
		iTween.MoveFrom (Box_Line_Athena, iTween.Hash("x",-0.8f,"time",0.8F,"delay",0.4F));
		iTween.FadeFrom(AthenaFace, iTween.Hash("alpha", 0, "time", 0.8F, "delay", 0.4F));
	
	
		iTween.FadeFrom(Box_TitleBIG, iTween.Hash("alpha", 0, "time",1,"delay", 0.7F));
		iTween.FadeFrom(Box_TitleICabu, iTween.Hash("alpha", 0, "time",1,"delay", 0.9F));
		iTween.FadeFrom(Box_NuPHG, iTween.Hash("alpha", 0, "time",1,"delay", 1.1F));
	
	
	
		// With no time given, iTween's default duration applies, and each line starts 0.1 s after
		// the one before it.
		iTween.MoveFrom (TextLine01, iTween.Hash("y",-0.5f,"delay",1.4F));
		iTween.MoveFrom (TextLine02, iTween.Hash("y",-0.5f,"delay",1.5F));
		iTween.MoveFrom (TextLine03, iTween.Hash("y",-0.5f,"delay",1.6F));
		iTween.MoveFrom (TextLine04, iTween.Hash("y",-0.5f,"delay",1.7F));
		iTween.MoveFrom (TextLine05, iTween.Hash("y",-0.5f,"delay",1.8F));
		iTween.MoveFrom (TextLine06, iTween.Hash("y",-0.5f,"delay",1.9F));
	
	
	
	
	}
	
	
	public virtual IEnumerator  SwitchToPresentationScreen ()
	{
		if (trocando) yield break;
		trocando = true;
		// Adds the black overlay at depth 99 and fades it to full opacity over 2 seconds, matching
		// the wait that follows.
		iTween.CameraFadeAdd(blackScreen,99);
		iTween.CameraFadeTo(1,2);
		yield return new WaitForSeconds(2);
		iTween.CameraFadeDestroy();
		// With the default tempo of 1, the scene loads 3 seconds after the click.
		yield return new WaitForSeconds(tempo);

			Application.LoadLevel(PulaCena);
		
	}
	
	
	
	public virtual  void Update ()
	
	{
			// A left click starts the fade and the scene switch, once.
			if(Input.GetMouseButtonDown(0))
					StartCoroutine(this.SwitchToPresentationScreen());
		
	}
	
}
