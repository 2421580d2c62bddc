/*
 * Activates LuzActive and all of its children while the mouse is over this object, and deactivates
 * them when the mouse leaves.
 */
using UnityEngine;
using System;

[Serializable]
public class OnMouseEnter_LightObject : MonoBehaviour
{
	public GameObject LuzActive;
	
	virtual public void OnMouseEnter()
	{
		LuzActive.SetActiveRecursively(true);
	}
	
	virtual public void OnMouseExit()
	{
		LuzActive.SetActiveRecursively(false);
	}
	
	virtual public void Main()
	{
	}
}
