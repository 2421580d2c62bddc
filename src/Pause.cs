/*
 * Each left click flips Time.timeScale between 0 and 1; Update still runs at scale 0, so the next
 * click resumes.
 */
using System;
using UnityEngine;

[Serializable]
public class Pause : MonoBehaviour
{
	public bool paused;

	public virtual void Update()
	{
		MonoBehaviour.print(typeof(Time));
		if (Input.GetMouseButtonDown(0))
		{
			if (!paused)
			{
				Time.timeScale = 0;
				paused = true;
			}
			else
			{
				Time.timeScale = 1;
				paused = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
