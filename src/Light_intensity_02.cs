/*
 * Sets the light to a fixed intensity whenever it is 0 or below.
 */
using UnityEngine;

[System.Serializable]
public class Light_intensity_02 : MonoBehaviour
{
	public float duration;
	public float incremento;
	
	public Light_intensity_02()
	{
		duration = 1;
		incremento = 0.25f;
	}
	
	void Update()
	{
		float val = 0;
		if(!(light.intensity>0)){
		// Defaults give cos(1 rad)·0.25 + 0.25 ≈ 0.385; reaching the cap of 5 needs incremento of
		// at least 2.5.
		val = Mathf.Cos(duration) * incremento  + incremento;
		light.intensity =  val;
		}
		if(!(val<5))light.intensity = 5;
		
		
	}
	
	void Main()
	{
	}
}
