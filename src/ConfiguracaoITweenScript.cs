/*
 * Serializable description of one step: a target object, an ITweenFuncoes choice, its
 * BaseITweenDefaults settings, an optional script name and a nested array of further steps. Those
 * nested steps let the steps form a tree.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ConfiguracaoITweenScript
{
		public GameObject GameObjectITween;
			public bool BloqueiaProximaExecucao;
			public string ScriptAExecutarAoInvesDoITweenAbaixo;
			public bool ScriptAExecutarAoInvesDoITweenAbaixoEnable;
			public ITweenFuncoes FuncaoITween;
			
	    public BaseITweenDefaults ConfiguracaoScriptITween;
		
			public bool TemQueEsperarSubListaAcabar;
			public ConfiguracaoITweenScript[] SubListaConfiguracaoITweenScript;
	
	/// <summary>
	/// The hashtable and the completion flag are reached only through the virtual Get/Set pairs
	/// below. The hashtable stays null and the flag false until they are set.
	/// </summary>
	private Hashtable hashtable;
		private bool completouAcao;
	
	public ConfiguracaoITweenScript()
	{
	 FuncaoITween = ITweenFuncoes.NoneITween;
	}
	
	public virtual bool GetCompletouAcao ()
	{
		return completouAcao;
	}
	public virtual void SetCompletouAcao (bool setcompletouAcao)
	{
		completouAcao = setcompletouAcao;
	}
	public virtual Hashtable GetHashtable ()
	{
		return hashtable;
	}
	public virtual void SetHashtable (Hashtable sethashtable)
	{
		hashtable = sethashtable;
	}
}
