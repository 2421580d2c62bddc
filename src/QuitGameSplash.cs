/*
 * Turns a quit outside the splash scene into a detour: the quit is cancelled, the splash scene
 * loads, and after showSplashTimeout seconds allowQuitting lets the second quit through. Update
 * also watches Screen.lockCursor and calls the lock or unlock handler once per change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class QuitGameSplash : MonoBehaviour
{
	private bool allowQuitting;

	public float showSplashTimeout;

	public string SceneSplashName;

	private bool wasLocked;

	public QuitGameSplash()
	{
		showSplashTimeout = 2f;
		SceneSplashName = "finalsplash";
	}

	public virtual void Awake()
	{
		// Keeps this object alive across the splash scene load so DelayedQuit can finish.
		DontDestroyOnLoad(this);
	}

	public virtual void DidLockCursor()
	{
		Debug.Log("Locking cursor");
		guiTexture.enabled = false;
	}

	public virtual void DidUnlockCursor()
	{
		Debug.Log("Unlocking cursor");
		guiTexture.enabled = true;
	}

	public virtual void OnApplicationQuit()
	{
		// Only the loaded name is lowercased, so SceneSplashName must be lowercase to match;
		// inside the splash scene no second detour starts.
		if (Application.loadedLevelName.ToLower() != SceneSplashName)
		{
			StartCoroutine("DelayedQuit");
		}
		if (!allowQuitting)
		{
			Application.CancelQuit();
		}
	}

	public virtual void OnMouseOver()
	{
		Screen.showCursor = false;
	}

	public virtual void OnMouseExit()
	{
		Screen.showCursor = true;
	}

	public virtual void Start()
	{
		Screen.showCursor = false;
	}

	public virtual IEnumerator DelayedQuit()
	{
		Application.LoadLevel(SceneSplashName);
		yield return new WaitForSeconds(showSplashTimeout);
		allowQuitting = true;
		Application.Quit();
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Screen.lockCursor = false;
			Screen.showCursor = !Screen.showCursor;
		}
		if (!Screen.lockCursor && wasLocked)
		{
			wasLocked = false;
			DidUnlockCursor();
		}
		else if (Screen.lockCursor && !wasLocked)
		{
			wasLocked = true;
			DidLockCursor();
		}
	}

	public virtual void Main()
	{
	}
}
