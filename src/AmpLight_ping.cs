/*
 * Swings the attached light's intensity in a ping-pong wave.
 */
using UnityEngine;

[System.Serializable]
public class AmpLight_ping : MonoBehaviour
{
	public float minimum;
	public float maximum;
	
	public AmpLight_ping()
	{
		minimum = 0.3f;
		maximum = 9f;
	}
	
	void Update()
	{
		// Once Time.time passes 1, Lerp's clamped t leaves PingPong alone, so intensity runs 0 to
		// 9 and back every 18 s.
		light.intensity = Mathf.Lerp(minimum, Mathf.PingPong(Time.time, maximum), Time.time);
	}
	
	void Main()
	{
	}
}
