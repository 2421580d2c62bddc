/*
 * Step component that hides ObjetoAExecutarITween by disabling its Renderer when
 * ExecutarScriptITween is called, without any tween.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ITweenOrchestratorDeactCompRender : MonoBehaviour {

		public GameObject ObjetoAExecutarITween;
				
				Hashtable listaParametros;
				bool TerminouITweenAnimation;
	
		public ITweenOrchestratorDeactCompRender() {
				listaParametros = new Hashtable();
		TerminouITweenAnimation = true; //base para ser setada como TRUE.
		}
		
	//Funcoes
				public virtual void Awake(){	
					// Hashtable.Add throws on a duplicate key, so these entries are added only
					// once, in Awake.
					listaParametros.Add("x", 3);
										listaParametros.Add("time", 4);
										listaParametros.Add("delay", 1);
										listaParametros.Add("onupdate", "myUpdateFunction");
										listaParametros.Add("looptype", iTween.LoopType.pingPong);
					
				}
				  //Executa.
				public virtual void ExecutarScriptITween(){
							TerminouITweenAnimation = false;
							// The object stays active and keeps running its scripts; only its
							// drawing is switched off, and it needs a Renderer attached.
							ObjetoAExecutarITween.renderer.enabled = false;
				}
		
				public virtual bool Terminou(){
							// This always returns true, because the flag is overwritten just
							// before it is read.
							TerminouITweenAnimation = true; //base para ser setada como TRUE.
							return TerminouITweenAnimation;
				}
					
				public virtual void  Main (){
					
				}
}
