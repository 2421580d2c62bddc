using UnityEngine;

/// <summary>Spins the object about its Y axis while enabled.</summary>
[System.Serializable]
public class RotateObject_Y : MonoBehaviour
{
	// Degrees per second.
	public float speed = 90;

	public virtual void Update()
	{
		transform.rotation = transform.rotation * Quaternion.Euler(0, speed * Time.deltaTime, 0);
	}
}
