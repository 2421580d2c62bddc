/*
 * Step component that shows ObjetoAExecutarITween by enabling its Renderer when
 * ExecutarScriptITween is called. The change happens at once, with no tween.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ITweenOrchestratorActiveCompRender : MonoBehaviour {

		public GameObject ObjetoAExecutarITween;
				
				Hashtable listaParametros;
				bool TerminouITweenAnimation;
	
		public ITweenOrchestratorActiveCompRender() {
				listaParametros = new Hashtable();
		TerminouITweenAnimation = true; //base para ser setada como TRUE.
		}
		
	//Funcoes
				public virtual void Awake(){	
					// Hashtable.Add throws on a key that already exists, so these entries can be
					// added only once, which is why they go in Awake.
					listaParametros.Add("x", 3);
										listaParametros.Add("time", 4);
										listaParametros.Add("delay", 1);
										listaParametros.Add("onupdate", "myUpdateFunction");
										listaParametros.Add("looptype", iTween.LoopType.pingPong);
					
				}
				  //Executa.
				public virtual void ExecutarScriptITween(){
							TerminouITweenAnimation = false;
							// ObjetoAExecutarITween must be assigned and must have a Renderer.
							ObjetoAExecutarITween.renderer.enabled = true;
				}
		
				public virtual bool Terminou(){
							// The flag is set just before it is returned, so this always returns
							// true, even right after ExecutarScriptITween cleared it.
							TerminouITweenAnimation = true; //base para ser setada como TRUE.
							return TerminouITweenAnimation;
				}
					
				public virtual void  Main (){
					
				}
}
