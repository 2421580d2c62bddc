/*
 * Pulses the light's intensity from 1 to 0 and back on a cosine wave.
 */
using UnityEngine;

[System.Serializable]
public class Light_intensity_01 : MonoBehaviour
{
	public float duration;
	
	public Light_intensity_01()
	{
		duration = 1;
	}
	
	void Update()
	{		
		float freq = Time.time / duration * 2 * Mathf.PI;		
		// With duration 1, intensity is 1 at each whole second and 0 at each half second.
		float val = Mathf.Cos(freq) * 0.5f + 0.5f;		
		light.intensity =  val;
	}
	
	void Main()
	{
	}
}
