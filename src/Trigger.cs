/*
 * Makes this object's collider a trigger as soon as the object wakes.
 */
using UnityEngine;
using System;

[Serializable]
public class trigger : MonoBehaviour
{
	virtual public void Awake()
	{
		gameObject.collider.isTrigger = true;
	}
}
