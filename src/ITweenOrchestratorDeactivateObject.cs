/*
 * Step component that deactivates ObjetoAExecutarITween together with all of its children when
 * ExecutarScriptITween is called.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ITweenOrchestratorDeactivateObject : MonoBehaviour {

		public GameObject ObjetoAExecutarITween;
				
				Hashtable listaParametros;
				bool TerminouITweenAnimation;
	
		public ITweenOrchestratorDeactivateObject() {
				listaParametros = new Hashtable();
		TerminouITweenAnimation = true; //base para ser setada como TRUE.
		}
		
	//Funcoes
				public virtual void Awake(){	
					// Hashtable.Add throws on a repeated key, so these entries are filled only
					// once, during Awake.
					listaParametros.Add("x", 3);
										listaParametros.Add("time", 4);
										listaParametros.Add("delay", 1);
										listaParametros.Add("onupdate", "myUpdateFunction");
										listaParametros.Add("looptype", iTween.LoopType.pingPong);
					
				}
				  //Executa.
				public virtual void ExecutarScriptITween(){
							TerminouITweenAnimation = false;
		// SetActiveRecursively(false) also deactivates every child, so each child's own active
		// flag is changed too.
		ObjetoAExecutarITween.SetActiveRecursively(false);
				}
		
				public virtual bool Terminou(){
							// The flag is set to true just before the return, so this always
							// returns true, whatever ExecutarScriptITween did.
							TerminouITweenAnimation = true; //base para ser setada como TRUE.
							return TerminouITweenAnimation;
				}
					
				public virtual void  Main (){
					
				}
}
