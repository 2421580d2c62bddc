/*
 * Step component that turns the Collider of ObjetoAExecutarITween into a trigger when
 * ExecutarScriptITween is called. The change is immediate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ITweenOrchestratorCompIsTrigger : MonoBehaviour {

		public GameObject ObjetoAExecutarITween;
				
				Hashtable listaParametros;
				bool TerminouITweenAnimation;
	
		public ITweenOrchestratorCompIsTrigger() {
				listaParametros = new Hashtable();
		TerminouITweenAnimation = true; //base para ser setada como TRUE.
		}
		
	//Funcoes
				public virtual void Awake(){	
					// Hashtable.Add throws on a duplicate key, so these entries are filled in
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
							// If the object has no Collider, GetComponent returns null and setting
							// isTrigger throws.
							ObjetoAExecutarITween.GetComponent<Collider>().isTrigger=true;
				}
		
				public virtual bool Terminou(){
							// Because the flag is set to true right before the return, this method
							// reports true on every call.
							TerminouITweenAnimation = true; //base para ser setada como TRUE.
							return TerminouITweenAnimation;
				}
					
				public virtual void  Main (){
					
				}
}
