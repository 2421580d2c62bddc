using UnityEngine;
using System.Collections;

/// <summary>
/// Step that disables the component named by NomeComponente on the target. The name must match the
/// component type exactly.
/// </summary>
[System.Serializable]
public class ITweenOrchestratorDeactCompScript : MonoBehaviour {

		public GameObject ObjetoAExecutarITween;
				public string NomeComponente;
				Hashtable listaParametros;
				bool TerminouITweenAnimation;
	
		public ITweenOrchestratorDeactCompScript() {
				listaParametros = new Hashtable();
		TerminouITweenAnimation = true; //base para ser setada como TRUE.
		}
		
	//Funcoes
				public virtual void Awake(){	
					// Add rejects duplicate keys, so this table must not be filled a second time.
					listaParametros.Add("x", 3);
										listaParametros.Add("time", 4);
										listaParametros.Add("delay", 1);
										listaParametros.Add("onupdate", "myUpdateFunction");
										listaParametros.Add("looptype", iTween.LoopType.pingPong);
					
				}
				  //Executa.
				public virtual void ExecutarScriptITween(){
							// A missing name makes GetComponent return null. A component that is
							// not a Behaviour makes the cast throw.
							TerminouITweenAnimation = false;
							((Behaviour)ObjetoAExecutarITween.GetComponent(NomeComponente)).enabled = false;
				}
		
				public virtual bool Terminou(){
							TerminouITweenAnimation = true; //base para ser setada como TRUE.
							return TerminouITweenAnimation;
				}
					
				public virtual void  Main (){
					
				}
}
