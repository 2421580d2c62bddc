/*
 * Pulses the light's intensity on a cosine wave between 1 and 0, one cycle every duration seconds.
 */
using UnityEngine;

[System.Serializable]
public class Pulse_Light : MonoBehaviour
{
	public float duration;
	
	public Pulse_Light()
	{
		duration = 1;
	}
	
	void Update()
	{		
		float freq = Time.time / duration * 2 * Mathf.PI;		
		float val = Mathf.Cos(freq) * 0.5f + 0.5f;		
		light.intensity =  val;
	}
	
	void Main()
	{
	}
}
