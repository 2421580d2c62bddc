/*
 * Keeps the object's starting position and, every frame, places the object at that position plus
 * SmoothRandom.GetVector3(speed), scaled per axis by range.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class ObjetoDanca : MonoBehaviour
{
	public float speed = 1;
	public float espera = 1;
	public Vector3 range = new Vector3(1, 1, 1);
	private Perlin noise = new Perlin();
	private Vector3 position;
	
	virtual public IEnumerator Start()
	{
		position = transform.position;
		// Update does not wait for this delay, because position is already set before the yield.
		yield return new WaitForSeconds(espera);
	}
	
	virtual public void Update()
	{
		transform.position = position + Vector3.Scale(SmoothRandom.GetVector3(speed), range);
	}
	
	virtual public void Main()
	{
	}
}
