/*
 * Blends the light's color back and forth between color0 and color1.
 */
using UnityEngine;

[System.Serializable]
public class Light_color : MonoBehaviour
{
	public float duration;

	public Light_color()
	{
		duration = 10;
		color0 = Color.white;
		color1 = Color.grey;
	}

	public Color color0;

	public Color color1;

	void Update()
	{
		// val rises from 0 to 1 over duration seconds and then falls back, 10 s each way by
		// default.
		float val = Mathf.PingPong(Time.time, duration) / duration;		
		light.color = Color.Lerp(color0, color1, val);
	}
	
	void Main()
	{
	}
}
