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
			// Stop is looked up by name at runtime, so the main texture must expose a Stop method.
			UnityScript.Lang.UnityRuntimeServices.Invoke((object) ObjectVideoToStop.renderer.material.mainTexture,"Stop",new object[0]{},typeof(MonoBehaviour));
		
	}


	/// <summary>
	/// Stopping is immediate, so this step always reports finished.
	/// </summary>
	public virtual bool Terminou ()
	{
		return true;
	}
}
