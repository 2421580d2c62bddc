using UnityEngine;
using System;

/// <summary>
/// Removes the object timeOut seconds after it wakes, or when DestroyNow is called.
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
		Invoke("DestroyNow", timeOut);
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
