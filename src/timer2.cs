/*
 * Creates a Timer on wake and prints its reading every frame.
 */
using UnityEngine;

[System.Serializable]
public class timer2 : MonoBehaviour
{

	public Timer timer;

	void Awake()
	{
		timer = new Timer();
	}

	void Update()
	{
		print(timer.ReadTime());
	}
	
	void Main()
	{
	}
}
