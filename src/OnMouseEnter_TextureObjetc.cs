/*
 * Gives highlightableObject glowMaterial while the mouse is over this object and restores the
 * material saved in Awake on exit. A click disables the Behaviour named NomeComponente on that
 * object.
 */
using UnityEngine;
using System;

[Serializable]
public class OnMouseEnter_TextureObjetc : MonoBehaviour
{
	public GameObject highlightableObject;
	public Material glowMaterial;
	public string NomeComponente;
	private object originalMaterial;
	
	virtual public void Awake()
	{
		// The material is saved only once, so the exit handler always restores this one.
		originalMaterial = highlightableObject.renderer.material;
	}
	
	virtual public void OnMouseEnter()
	{
		highlightableObject.renderer.material = glowMaterial;
	}
	
	virtual public void OnMouseExit()
	{
		highlightableObject.renderer.material = (Material) originalMaterial;
	}
	
	virtual public void OnMouseDown()
	{
		((Behaviour) highlightableObject.GetComponent(NomeComponente)).enabled = false;
	}
	
	virtual public void Main()
	{
	}
}
