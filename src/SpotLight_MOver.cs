/*
 * Switches LuzActive on while the pointer is over this object's collider, if a camera ray within
 * Distancia units hits an object with the same name as ObjectMuroToPlay, and switches it off when
 * the pointer leaves.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SpotLight_MOver : MonoBehaviour
{
	public GameObject ObjectMuroToPlay;
	public GameObject LuzActive;
	public int Distancia;

	public SpotLight_MOver()
	{
		Distancia = 15;
	}

	void OnMouseEnter()
	{
		RaycastHit hit = new RaycastHit();

		if (!Physics.Raycast(Camera.main.ScreenPointToRay (Input.mousePosition), out hit, Distancia))
		{
			return;
		}

		if (hit.collider.gameObject.name == ObjectMuroToPlay.name)
		{
			LuzActive.SetActiveRecursively(true);
		}

	}

	//DESLIGA A LUZ.
	void OnMouseExit()
	{
		LuzActive.SetActiveRecursively(false);
	}

	void Main()
	{
	}

}
