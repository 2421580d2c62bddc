/*
 * Template for an orchestrator step. Awake fills one iTween parameter table once.
 * ExecutarScriptITween clears the finished flag and starts a MoveTo on the target with that table.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TemplateITweenOrchestratorNomeDoScript : MonoBehaviour 
{
	

	
	
	public GameObject ObjetoAExecutarITween;
	
	
	
	
	/// <summary>
	/// Built once and reused by every ExecutarScriptITween call.
	/// </summary>
	private Hashtable listaParametros = new Hashtable();
	
	private bool  TerminouITweenAnimation = true;
	
	
	public TemplateITweenOrchestratorNomeDoScript()
	{
		
		
	}



	public virtual void Awake ()
	{

		// Hashtable.Add throws on a key already present, so these entries must be added only once.
		// Together they move to x 3 over 4 seconds after a 1 second delay, looping ping-pong.
		listaParametros.Add("x",3);
		listaParametros.Add("time",4);
		listaParametros.Add("delay",1);
		listaParametros.Add("onupdate","myUpdateFunction");
		listaParametros.Add("looptype",iTween.LoopType.pingPong);
			
	}
	

	public virtual void ExecutarScriptITween ()
	{
		TerminouITweenAnimation = false;
		iTween.MoveTo (ObjetoAExecutarITween, listaParametros);
	}
	
	
	/// <summary>
	/// Like the other steps, this sets the finished flag and reports it.
	/// </summary>
	public virtual  bool Terminou()
	{
		this.TerminouITweenAnimation = true;
		return this.TerminouITweenAnimation;
	}


}
