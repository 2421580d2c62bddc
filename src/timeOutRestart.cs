/*
 * Loads PulaCena after myTimer seconds pass without a mouse click; each click resets the countdown
 * to NovoTempo, 15 s by default.
 */
using UnityEngine;

[System.Serializable]
public class timeOutRestart : MonoBehaviour
{
	public float myTimer;
	public float NovoTempo;
	public string PulaCena;
	
	public timeOutRestart()
	{
		myTimer = 15;
		NovoTempo = 15;
	}

	void Update()
	{
		if(!Input.GetMouseButtonDown(0)){
			if (!(myTimer <= 0))
			{
				myTimer -= Time.deltaTime;
			}
			if (!(myTimer > 0))
			{
				Debug.Log("GAME OVER");
				// This runs on every frame once the count reaches 0, until the scene changes.
				Application.LoadLevel(PulaCena);
			}
		}
		if(Input.GetMouseButtonDown(0)){
			
			myTimer = NovoTempo;
			print(NovoTempo);
		}

	}
	
	void Main()
	{
	}
}
