/*
 * Orchestrator step that stops the movie on the target object's main texture and reports itself
 * finished at once, since stopping needs no waiting.
 */
using UnityEngine;

[System.Serializable]
public class ITweenOrchestratorPararVideo : MonoBehaviour 
{
	


	public GameObject ObjectVideoToStop;
	


	
	public ITweenOrchestratorPararVideo()
	{
		
		
	}


	public virtual void ExecutarScriptITween ()
	{
			// The main texture must be a MovieTexture.
			((MovieTexture)ObjectVideoToStop.renderer.material.mainTexture).Stop();
		
	}


	public virtual bool Terminou ()
	{
		return true;
	}
}
