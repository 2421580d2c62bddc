using UnityEngine;
using System;

/// <summary>
/// Removes the object only when DestroyNow is called; timeOut is just printed.
/// </summary>
[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut;
	public bool detachChildren;
	public TimedObjectDestructor()
	{
		timeOut = 1;
	}


	void Awake()
	{
	}

	void Update()
	{
        print(Time.realtimeSinceStartup);

	}
	
	void OnMouseDown()
	{
		print(timeOut);
	}
	
	public void DestroyNow()
	{
		// When detachChildren is set, the children are unparented first so they survive the
		// destroy.
		if (detachChildren)
		{
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}
	
	void Main()
	{
	}
}
