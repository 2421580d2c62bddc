/*
 * Runs a configured tree of iTween calls as a sequence on a Unity GameObject, started by a trigger
 * event, by Start, by a key press, or by a mouse click whose raycast hits an object of a given
 * name. ExecutarScriptITween clears the completion flags and starts the TocarSequencia coroutine.
 * For each entry, that coroutine either calls ExecutarScriptITween on another component or builds
 * an argument Hashtable and dispatches through ExecutarITween, optionally waiting for the entry
 * and its sub-list to finish. Hashtable tweens report back through OnReceiveComplete, while the
 * coroutine and parents poll per-entry flags. A static lock shared by every instance holds off key
 * and mouse starts until an instance's Update finds its own list finished.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Sub-lists are cleared and played through SendMessage on this GameObject, so every component on
/// it with a method of that name receives those messages.
/// </summary>
[System.Serializable]
public class ITweenOrchestrator : MonoBehaviour
{
	/// <summary>
	/// When true, ExecutarScriptITween sets the shared static lock, so key and mouse starts wait
	/// until an Update finds a finished list.
	/// </summary>
	public bool EsteScriptTravaOMouse = true;
	/// <summary>
	/// Maximum ray length in world units for the mouse raycast; if nothing is hit within it, that
	/// frame's check ends without starting anything.
	/// </summary>
	public int DistanciaParaTocarOMouse = 100;
	/// <summary>
	/// Selects the one event that calls ExecutarScriptITween; None matches no branch, so only a
	/// direct call such as a parent's invoke starts the run.
	/// </summary>
	public ActivationScriptMode TipoAtivacaoScript = ActivationScriptMode.@None;
	public KeyCode TeclaParaAtivarScript;
	/// <summary>
	/// Compared by GameObject name, not by reference, against trigger colliders and the raycast
	/// hit, so any object with that name qualifies; when it is null, Update returns at once.
	/// </summary>
	public GameObject ObjetoParaIniciarOrquestrador;
	/// <summary>
	/// Top-level sequence; each entry can hold its own sub-list, so the configuration forms a tree.
	/// </summary>
	public ConfiguracaoITweenScript[] ListaScriptsITween;
	/// <summary>
	/// Static, so one flag is shared by every ITweenOrchestrator instance.
	/// </summary>
	static bool BloquearMouse = false;
	/// <summary>
	/// Entry currently being dispatched; VerificarSePodeBloquearFluxo and ExecutarITween read it,
	/// so it must be assigned before either call.
	/// </summary>
	ConfiguracaoITweenScript ObjetoCorrente;
	/// <summary>
	/// Set when Update resets the flags of a finished run, so a parent that polls Terminou still
	/// sees that run as finished; cleared when the next run starts.
	/// </summary>
	bool ExecucaoTerminou = false;
	/// <summary>
	/// Unity calls this when a collider enters this object's trigger; the run starts only in
	/// OnTriggerEnter mode and when the names match, and the mouse lock is not consulted.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == ObjetoParaIniciarOrquestrador.name)
		{
			if (TipoAtivacaoScript == ActivationScriptMode.OnTriggerEnter)
			{
				ExecutarScriptITween();
			}
		}
	}
	/// <summary>
	/// Same rule as OnTriggerEnter, but it fires when the matching collider leaves the trigger and
	/// only in OnTriggerExit mode.
	/// </summary>
	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == ObjetoParaIniciarOrquestrador.name)
		{
			if (TipoAtivacaoScript == ActivationScriptMode.OnTriggerExit)
			{
				ExecutarScriptITween();
			}
		}
	}
	/// <summary>
	/// Unity calls Start once, before this component's first Update, so OnStart mode plays the list
	/// a single time.
	/// </summary>
	public void Start()
	{
		if (TipoAtivacaoScript == ActivationScriptMode.OnStart)
		{
			ExecutarScriptITween();
		}
	}
	/// <summary>
	/// Returns true for an empty list, or when the last entry's flag is set; earlier entries are
	/// not read. Example: flags [true, true, false] give false, and [false, false, true] give true.
	/// </summary>
	public bool TerminouListaAcoes(ConfiguracaoITweenScript[] lista)
	{
		if ((lista.Length <= 0) || (lista[lista.Length - 1].GetCompletouAcao()))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Clears the flag of each entry and then, through SendMessage to this GameObject, of each
	/// entry's sub-list, so the whole tree is cleared depth first. An empty sub-list just loops
	/// zero times.
	/// </summary>
	public void SetCompletouAcaoListaScriptsITweenFalse(ConfiguracaoITweenScript[] lista)
	{
		for (int cnt = 0; cnt < lista.Length; cnt++)
		{
			lista[cnt].SetCompletouAcao(false);
			// DontRequireReceiver stops SendMessage from logging an error when no component on the
			// GameObject has this method.
			gameObject.SendMessage("SetCompletouAcaoListaScriptsITweenFalse", lista[cnt].SubListaConfiguracaoITweenScript, SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Every frame, this first handles the lock, then checks the configured key or mouse start.
	/// </summary>
	public void Update()
	{
		if (ObjetoParaIniciarOrquestrador == null)
		{
			return;
		}
		if(BloquearMouse)
		{
			// Only this instance's own list is checked, so whichever locked instance first sees
			// its list finished is the one that clears the shared lock.
			if(TerminouListaAcoes(ListaScriptsITween))
			{
				// The flags must be reset before unlocking. A last entry still true from this run
				// would make the list look finished again while another orchestrator's run holds
				// the lock, and drop that lock early.
				SetCompletouAcaoListaScriptsITweenFalse(ListaScriptsITween);
				BloquearMouse = false;
				// Lets Terminou keep answering true after the reset above has cleared the last
				// entry's flag.
				ExecucaoTerminou = true;
			}
			else
			{
				// While the lock is held and this list is unfinished, no key or mouse start is
				// checked this frame.
				return;
			}
		}
		// GetKeyDown is true only on the frame the key goes down, so holding it starts one
		// sequence, with the mouse lock on or off.
		if (TipoAtivacaoScript == ActivationScriptMode.OnEventkey)
		{
			if (Input.GetKeyDown(TeclaParaAtivarScript))
			{
				ExecutarScriptITween();
			}
		}
		else
		{
			// In every mode other than OnEventkey, including None and the trigger modes, the
			// raycast is still cast each frame.
			RaycastHit hit = new RaycastHit();
			// The ray goes from Camera.main through the mouse's screen position, so the scene
			// needs a camera tagged MainCamera.
			if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, DistanciaParaTocarOMouse))
			{
				return;
			}
			if (hit.collider.gameObject.name == ObjetoParaIniciarOrquestrador.name)
			{
				// GetMouseButtonDown(0), (1) and (2) are true only on the frame the button is
				// pressed, and each branch also requires its own mode, so one click starts at most
				// one run.
				if (Input.GetMouseButtonDown(0) && TipoAtivacaoScript == ActivationScriptMode.OnMouseLeftRayCast)
				{
					ExecutarScriptITween();
				}
				else if (Input.GetMouseButtonDown(1) && TipoAtivacaoScript == ActivationScriptMode.OnMouseRightRayCast)
				{
					ExecutarScriptITween();
				}
				else if (Input.GetMouseButtonDown(2) && TipoAtivacaoScript == ActivationScriptMode.OnMouseMidleRayCast)
				{
					ExecutarScriptITween();
				}
			}
		}
	}
	/// <summary>
	/// Returns true only for the Hashtable variants. Those are the only calls whose argument table,
	/// built by EnfiarAtributosGerarHashTable, carries the oncomplete callback, so they are the
	/// only ones for which OnReceiveComplete can set the flag TocarSequencia waits on.
	/// </summary>
	public bool VerificarSePodeBloquearFluxo()
	{
		bool podeBloquear = false;
		switch(ObjetoCorrente.FuncaoITween)
		{
			case ITweenFuncoes.AudioFromHashtable:
			case ITweenFuncoes.AudioToHashtable:
			case ITweenFuncoes.AudioUpdateHashtable:
			case ITweenFuncoes.ColorFromHashtable:
			case ITweenFuncoes.ColorToHashtable:
			case ITweenFuncoes.ColorUpdateHashtable:
			case ITweenFuncoes.FadeFromHashtable:
			case ITweenFuncoes.FadeToHashtable:
			case ITweenFuncoes.FadeUpdateHashtable:
			case ITweenFuncoes.LookFromHashtable:
			case ITweenFuncoes.LookToHashtable:
			case ITweenFuncoes.LookUpdateHashtable:
			case ITweenFuncoes.MoveAddHashtable:
			case ITweenFuncoes.MoveByHashtable:
			case ITweenFuncoes.MoveFromHashtable:
			case ITweenFuncoes.MoveToHashtable:
			case ITweenFuncoes.MoveUpdateHashtable:
			case ITweenFuncoes.PunchPositionHashtable:
			case ITweenFuncoes.PunchRotationHashtable:
			case ITweenFuncoes.PunchScaleHashtable:
			case ITweenFuncoes.RotateAddHashtable:
			case ITweenFuncoes.RotateByHashtable:
			case ITweenFuncoes.RotateFromHashtable:
			case ITweenFuncoes.RotateToHashtable:
			case ITweenFuncoes.RotateUpdateHashtable:
			case ITweenFuncoes.ScaleAddHashtable:
			case ITweenFuncoes.ScaleByHashtable:
			case ITweenFuncoes.ScaleFromHashtable:
			case ITweenFuncoes.ScaleToHashtable:
			case ITweenFuncoes.ScaleUpdateHashtable:
			case ITweenFuncoes.ShakePositionHashtable:
			case ITweenFuncoes.ShakeRotationHashtable:
			case ITweenFuncoes.ShakeScaleHashtable:
			case ITweenFuncoes.StabHashtable: podeBloquear = true; break;
		}
		return podeBloquear;
	}
	/// <summary>
	/// Maps FuncaoITween of the current entry to one iTween call; a value with no case does
	/// nothing. Hashtable cases use the table stored on the entry, so EnfiarAtributosGerarHashTable
	/// must run first, as TocarSequencia does.
	/// </summary>
	public void ExecutarITween()
	{
		switch(ObjetoCorrente.FuncaoITween)
		{
			case ITweenFuncoes.AudioFromHashtable: iTween.AudioFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.AudioToHashtable: iTween.AudioTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.AudioUpdateHashtable: iTween.AudioUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ColorFromHashtable: iTween.ColorFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ColorToHashtable: iTween.ColorTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ColorUpdateHashtable: iTween.ColorUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.FadeFromHashtable: iTween.FadeFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.FadeToHashtable: iTween.FadeTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.FadeUpdateHashtable: iTween.FadeUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.LookFromHashtable: iTween.LookFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.LookToHashtable: iTween.LookTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.LookUpdateHashtable: iTween.LookUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.MoveAddHashtable: iTween.MoveAdd(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.MoveByHashtable: iTween.MoveBy(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.MoveFromHashtable: iTween.MoveFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.MoveToHashtable: iTween.MoveTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.MoveUpdateHashtable: iTween.MoveUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.PunchPositionHashtable: iTween.PunchPosition(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.PunchRotationHashtable: iTween.PunchRotation(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.PunchScaleHashtable: iTween.PunchScale(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.RotateAddHashtable: iTween.RotateAdd(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.RotateByHashtable: iTween.RotateBy(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.RotateFromHashtable: iTween.RotateFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.RotateToHashtable: iTween.RotateTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.RotateUpdateHashtable: iTween.RotateUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ScaleAddHashtable: iTween.ScaleAdd(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ScaleByHashtable: iTween.ScaleBy(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ScaleFromHashtable: iTween.ScaleFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ScaleToHashtable: iTween.ScaleTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ScaleUpdateHashtable: iTween.ScaleUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ShakePositionHashtable: iTween.ShakePosition(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ShakeRotationHashtable: iTween.ShakeRotation(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.ShakeScaleHashtable: iTween.ShakeScale(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable()); break;
			case ITweenFuncoes.StabHashtable: iTween.Stab(ObjetoCorrente.GameObjectITween, ObjetoCorrente.GetHashtable());break;

			// The remaining cases read fields of ConfiguracaoScriptITween directly, casting
			// numbers to float, and pass no oncomplete, so their end is not reported back.
			case ITweenFuncoes.AudioFrom: iTween.AudioFrom(ObjetoCorrente.GameObjectITween, (float)ObjetoCorrente.ConfiguracaoScriptITween.volume, (float)ObjetoCorrente.ConfiguracaoScriptITween.pitch, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.AudioTo: iTween.AudioTo(ObjetoCorrente.GameObjectITween, (float)ObjetoCorrente.ConfiguracaoScriptITween.volume, (float)ObjetoCorrente.ConfiguracaoScriptITween.pitch, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.AudioUpdate: iTween.AudioUpdate(ObjetoCorrente.GameObjectITween, (float)ObjetoCorrente.ConfiguracaoScriptITween.volume, (float)ObjetoCorrente.ConfiguracaoScriptITween.pitch, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			// The camera-fade, draw, and global Pause, Resume and Stop calls take no target object
			// and ignore GameObjectITween.
			case ITweenFuncoes.CameraFadeAdd: iTween.CameraFadeAdd(ObjetoCorrente.ConfiguracaoScriptITween.texture, ObjetoCorrente.ConfiguracaoScriptITween.depth); break;
			case ITweenFuncoes.CameraFadeDepth: iTween.CameraFadeDepth(ObjetoCorrente.ConfiguracaoScriptITween.depth); break;
			case ITweenFuncoes.CameraFadeDestroy: iTween.CameraFadeDestroy(); break;
			case ITweenFuncoes.CameraFadeFrom: iTween.CameraFadeFrom((float)ObjetoCorrente.ConfiguracaoScriptITween.amount, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.CameraFadeSwap: iTween.CameraFadeSwap(ObjetoCorrente.ConfiguracaoScriptITween.texture); break;
			case ITweenFuncoes.CameraFadeTo: iTween.CameraFadeTo((float)ObjetoCorrente.ConfiguracaoScriptITween.amount, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ColorFrom: iTween.ColorFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.color, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ColorTo: iTween.ColorTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.color, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ColorUpdate: iTween.ColorUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.color, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.DrawLineTransformLine: iTween.DrawLine(ObjetoCorrente.ConfiguracaoScriptITween.line); break;
			case ITweenFuncoes.DrawLineTransformLineColor: iTween.DrawLine(ObjetoCorrente.ConfiguracaoScriptITween.line, ObjetoCorrente.ConfiguracaoScriptITween.color); break;
			case ITweenFuncoes.DrawPathTransformPath: iTween.DrawPath(ObjetoCorrente.ConfiguracaoScriptITween.path); break;
			case ITweenFuncoes.DrawPathTransformPathColor: iTween.DrawPath(ObjetoCorrente.ConfiguracaoScriptITween.path, ObjetoCorrente.ConfiguracaoScriptITween.color); break;
			case ITweenFuncoes.FadeFrom: iTween.FadeFrom(ObjetoCorrente.GameObjectITween, (float)ObjetoCorrente.ConfiguracaoScriptITween.alpha, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.FadeTo: iTween.FadeTo(ObjetoCorrente.GameObjectITween, (float)ObjetoCorrente.ConfiguracaoScriptITween.alpha, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.FadeUpdate: iTween.FadeUpdate(ObjetoCorrente.GameObjectITween, (float)ObjetoCorrente.ConfiguracaoScriptITween.alpha, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.LookFrom: iTween.LookFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.looktarget, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.LookTo: iTween.LookTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.looktarget, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.LookUpdate: iTween.LookUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.looktarget, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.MoveAdd: iTween.MoveAdd(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.MoveBy: iTween.MoveBy(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			// Move, rotate and scale destinations are taken from the configured position, rotation
			// and scale values at call time: world position, Euler angles and lossy scale.
			case ITweenFuncoes.MoveFrom: iTween.MoveFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.position.position, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.MoveTo: iTween.MoveTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.position.position, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.MoveUpdate: iTween.MoveUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.position.position, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.Pause: iTween.Pause(); break;
			case ITweenFuncoes.PauseTarget: iTween.Pause(ObjetoCorrente.GameObjectITween); break;
			case ITweenFuncoes.PauseTargetIncludechildren: iTween.Pause(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.includechildren); break;
			case ITweenFuncoes.PauseTargetType: iTween.Pause(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.type); break;
			case ITweenFuncoes.PauseTargetTypeIncludechildren: iTween.Pause(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.type, ObjetoCorrente.ConfiguracaoScriptITween.includechildren); break;
			case ITweenFuncoes.PauseType: iTween.Pause(ObjetoCorrente.ConfiguracaoScriptITween.type); break;
			case ITweenFuncoes.PunchPosition: iTween.PunchPosition(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.PunchRotation: iTween.PunchRotation(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.PunchScale: iTween.PunchScale(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			// This overload places GameObjectITween on the path, while the next one places the
			// configured target instead.
			case ITweenFuncoes.PutOnPathTargetTransformPathPercent: iTween.PutOnPath(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.path, (float)ObjetoCorrente.ConfiguracaoScriptITween.percent); break;
			case ITweenFuncoes.PutOnPathTargetTransformTargetTransformPathPercent: iTween.PutOnPath(ObjetoCorrente.ConfiguracaoScriptITween.target, ObjetoCorrente.ConfiguracaoScriptITween.path, (float)ObjetoCorrente.ConfiguracaoScriptITween.percent); break;
			case ITweenFuncoes.Resume: iTween.Resume(); break;
			case ITweenFuncoes.ResumeTarget: iTween.Resume(ObjetoCorrente.GameObjectITween); break;
			case ITweenFuncoes.ResumeTargetIncludechildren: iTween.Resume(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.includechildren); break;
			case ITweenFuncoes.ResumeTargetTargetTypeIncludechildren: iTween.Resume(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.type, ObjetoCorrente.ConfiguracaoScriptITween.includechildren); break;
			case ITweenFuncoes.ResumeTargetType: iTween.Resume(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.type); break;
			case ITweenFuncoes.ResumeType: iTween.Resume(ObjetoCorrente.ConfiguracaoScriptITween.type); break;
			case ITweenFuncoes.RotateAdd: iTween.RotateAdd(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.RotateBy: iTween.RotateBy(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.RotateFrom: iTween.RotateFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.rotation.eulerAngles, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.RotateTo: iTween.RotateTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.rotation.eulerAngles, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.RotateUpdate: iTween.RotateUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.rotation.eulerAngles, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ScaleAdd: iTween.ScaleAdd(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ScaleBy: iTween.ScaleBy(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ScaleFrom: iTween.ScaleFrom(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.scale.lossyScale, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ScaleTo: iTween.ScaleTo(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.scale.lossyScale, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ScaleUpdate: iTween.ScaleUpdate(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.scale.lossyScale, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ShakePosition: iTween.ShakePosition(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ShakeRotation: iTween.ShakeRotation(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			case ITweenFuncoes.ShakeScale: iTween.ShakeScale(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.amountVector3, (float)ObjetoCorrente.ConfiguracaoScriptITween.time); break;
			// Unlike the other cases, this call uses delay rather than time for its float
			// argument.
			case ITweenFuncoes.Stab: iTween.Stab(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.audioclip, (float)ObjetoCorrente.ConfiguracaoScriptITween.delay); break;
			case ITweenFuncoes.Stop: iTween.Stop(); break;
			case ITweenFuncoes.StopTarget: iTween.Stop(ObjetoCorrente.GameObjectITween); break;
			case ITweenFuncoes.StopTargetIncludechildren: iTween.Stop(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.includechildren); break;
			case ITweenFuncoes.StopTargetType: iTween.Stop(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.type); break;
			case ITweenFuncoes.StopTargetTypeIncludechildren: iTween.Stop(ObjetoCorrente.GameObjectITween, ObjetoCorrente.ConfiguracaoScriptITween.type, ObjetoCorrente.ConfiguracaoScriptITween.includechildren); break;			
		}
	}
	/// <summary>
	/// Plays the entries of one list in order, waiting only where an entry asks to block, and marks
	/// each entry done when its step ends.
	/// </summary>
	public IEnumerator TocarSequencia(ConfiguracaoITweenScript[] lista)
	{
		for (int cnt = 0; cnt < lista.Length; cnt++)
		{
			// ObjetoCorrente is one field shared by every running sequence, including sub-lists
			// started below; OnReceiveComplete marks the entry that its tween carries instead.
			ObjetoCorrente = lista[cnt];
			// Clears the entry's flag, so a tween that ends later can be seen by the wait below.
			lista[cnt].SetCompletouAcao(false);
			if (lista[cnt].ScriptAExecutarAoInvesDoITweenAbaixoEnable)
			{
				// Looks up the component named by the entry on its GameObjectITween and invokes
				// ExecutarScriptITween on it by name through the UnityScript runtime, so that
				// component needs a public, parameterless method with that name.
				object objeto = lista[cnt].GameObjectITween.GetComponent(ObjetoCorrente.ScriptAExecutarAoInvesDoITweenAbaixo);
				UnityRuntimeServices.Invoke(objeto, "ExecutarScriptITween", new object[0], typeof(MonoBehaviour));
				if (lista[cnt].BloqueiaProximaExecucao)
				{
					// Polls that component's Terminou once per frame, since yield return null
					// resumes on the next frame; it also needs a parameterless Terminou returning
					// a bool.
					while(!RuntimeServices.ToBool(RuntimeServices.Invoke(objeto, "Terminou", new object[0]))){ yield return null; }
				}
			}
			else
			{
				// The table must be built and stored before ExecutarITween reads it through
				// GetHashtable.
				EnfiarAtributosGerarHashTable(lista[cnt].ConfiguracaoScriptITween, ObjetoCorrente);
				ExecutarITween();
				// Waits only when the call reports back and the entry asks to block; otherwise the
				// loop moves on in the same frame.
				if(VerificarSePodeBloquearFluxo() && lista[cnt].BloqueiaProximaExecucao)
				{
					while(!lista[cnt].GetCompletouAcao()){ yield return null; }
				}
			}
			// The sub-list is handed to TocarSequencia by SendMessage, and an empty sub-list is
			// skipped.
			if(lista[cnt].SubListaConfiguracaoITweenScript.Length > 0)
			{
				gameObject.SendMessage("TocarSequencia", lista[cnt].SubListaConfiguracaoITweenScript);
			}
			if(lista[cnt].TemQueEsperarSubListaAcabar)
			{
				// Waits each frame until the sub-list tree is finished, as VerificarListaCompleta
				// defines it.
				while(!VerificarListaCompleta(lista[cnt].SubListaConfiguracaoITweenScript)){ yield return null; }
			}
			// Set after any waits, so a non-blocking entry is marked done in the same frame it was
			// started, before its tween ends.
			lista[cnt].SetCompletouAcao(true);
		}
	}
	/// <summary>
	/// Returns true only if every entry's flag is set, descending into a sub-list only for entries
	/// that wait for it. Once false, later entries are not read. Example: [true, false, true] stops
	/// at index 1 and gives false. An empty list gives true.
	/// </summary>
	public bool VerificarListaCompleta(ConfiguracaoITweenScript[] lista)
	{
		bool acabou = true;
		for (int cnt = 0; cnt < lista.Length; cnt++)
		{
			if (acabou)
			{
				acabou = lista[cnt].GetCompletouAcao();
			}
			if (lista[cnt].TemQueEsperarSubListaAcabar)
			{
				if (acabou)
				{
					acabou = VerificarListaCompleta(lista[cnt].SubListaConfiguracaoITweenScript);
				}
			}
		}
		return acabou;
	}
	/// <summary>
	/// Builds an iTween argument table from the options marked enabled and stores it on the entry;
	/// options not enabled are left out, so iTween uses its own defaults for them.
	/// </summary>
	public void EnfiarAtributosGerarHashTable(BaseITweenDefaults atributos, ConfiguracaoITweenScript objeto)
	{
		Hashtable ht = new Hashtable();
		// One argb colour is split into four separate keys, a, r, g and b.
		if(atributos.argbEnable)		ht.Add("a", atributos.argb.a);
		if(atributos.argbEnable)		ht.Add("r", atributos.argb.r);
		if(atributos.argbEnable)		ht.Add("g", atributos.argb.g);
		if(atributos.argbEnable)		ht.Add("b", atributos.argb.b);
		if(atributos.alphaEnable)		ht.Add("alpha", atributos.alpha);
		if(atributos.amountEnable)		ht.Add("amount", atributos.amount);
		// Hashtable.Add throws on a duplicate key, so amountEnable and amountVector3Enable cannot
		// both be set.
		if(atributos.amountVector3Enable)ht.Add("amount", atributos.amountVector3);
		if(atributos.audioclipEnable)	ht.Add("audioclip", atributos.audioclip);
		if(atributos.audiosourceEnable) ht.Add("audiosource", atributos.audiosource);
		if(atributos.axisEnable)		ht.Add("axis", atributos.axis);
		if(atributos.colorEnable)		ht.Add("color", atributos.color);
		if(atributos.delayEnable)		ht.Add("delay", atributos.delay);
		if(atributos.depthEnable)		ht.Add("depth", atributos.depth);
		if(atributos.easetypeEnable)	ht.Add("easetype", atributos.easetype);
		if(atributos.includechildrenEnable)	ht.Add("includechildren", atributos.includechildren);
		if(atributos.ignoretimescaleEnable)	ht.Add("ignoretimescale", atributos.ignoretimescale);
		if(atributos.islocalEnable)			ht.Add("islocal", atributos.islocal);
		if(atributos.lineEnable)			ht.Add("line", atributos.line);
		if(atributos.lookaheadEnable)		ht.Add("lookahead", atributos.lookahead);
		if(atributos.looktargetEnable)		ht.Add("looktarget", atributos.looktarget);
		if(atributos.looktimeEnable)		ht.Add("looktime", atributos.looktime);
		if(atributos.looptypeEnable)		ht.Add("looptype", atributos.looptype);
		if(atributos.movetopathEnable)		ht.Add("movetopath", atributos.movetopath);
		if(atributos.namedcolorvalueEnable) ht.Add("namedcolorvalue", atributos.namedcolorvalue);
		if(atributos.pathEnable) 			ht.Add("path", atributos.path);
		if(atributos.percentEnable)			ht.Add("percent", atributos.percent);
		if(atributos.pitchEnable) 			ht.Add("pitch", atributos.pitch);
		if(atributos.positionEnable)		ht.Add("position", atributos.position);
		if(atributos.rotationEnable)		ht.Add("rotation", atributos.rotation);
		if(atributos.scaleEnable)			ht.Add("scale", atributos.scale);
		if(atributos.spaceEnable)			ht.Add("space", atributos.space);
		if(atributos.targetEnable)			ht.Add("target", atributos.target);
		if(atributos.textureEnable)			ht.Add("texture", atributos.texture);
		if(atributos.timeEnable)			ht.Add("time", atributos.time);
		if(atributos.typeEnable)			ht.Add("type", atributos.type);
		if(atributos.volumeEnable)			ht.Add("volume", atributos.volume);
		// The xyz vector is split into separate x, y and z keys.
		if(atributos.xyzEnable)				ht.Add("x", atributos.xyz.x);
		if(atributos.xyzEnable)				ht.Add("y", atributos.xyz.y);
		if(atributos.xyzEnable)				ht.Add("z", atributos.xyz.z);
		// Added to every Hashtable, so each Hashtable-based tween calls OnReceiveComplete on this
		// GameObject with its own entry when it ends.
		ht.Add("oncomplete", "OnReceiveComplete");
		// The entry itself is passed back as the callback argument, so OnReceiveComplete marks the
		// right entry without reading ObjetoCorrente.
		ht.Add("oncompleteparams", objeto);
		// Targets this orchestrator's GameObject, so the callback reaches OnReceiveComplete even
		// when the tweened object is a different one.
		ht.Add("oncompletetarget", gameObject);
		objeto.SetHashtable(ht);
	}
	/// <summary>
	/// Marks the entry whose tween ended, even while a sub-list runs beside its parent.
	/// </summary>
	public void OnReceiveComplete(ConfiguracaoITweenScript objeto)
	{
		objeto.SetCompletouAcao(true);
	}
	/// <summary>
	/// Entry point for every start path and for a parent's invoke; calling it again while a run is
	/// active starts a second coroutine over the same list.
	/// </summary>
	public void ExecutarScriptITween()
	{
		if(EsteScriptTravaOMouse)BloquearMouse = true;
		ExecucaoTerminou = false;
		// Flags left from a run that no Update reset (no start object) must not make this one
		// look finished.
		SetCompletouAcaoListaScriptsITweenFalse(ListaScriptsITween);

		// StartCoroutine runs TocarSequencia right away up to its first yield, so a list with no
		// waits can finish within this call.
		StartCoroutine(TocarSequencia(ListaScriptsITween));
	}
	/// <summary>
	/// Polled by a parent orchestrator from TocarSequencia; true for an empty list, when the last
	/// entry is done, or after Update has reset a finished locked run.
	/// </summary>
	public bool Terminou()
	{
		return ExecucaoTerminou || TerminouListaAcoes(ListaScriptsITween);
	}
}
