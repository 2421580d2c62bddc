/*
 * Dims the attached light every frame at a fixed rate.
 */
using UnityEngine;

[System.Serializable]
public class Diminui_Luz : MonoBehaviour
{
	public float valorInicial;

	public float FatorDeDecrescimo;

	public Diminui_Luz()
	{
		valorInicial = 5;
		FatorDeDecrescimo = 1.1f;
	}

	void Update()
	{
		// With valorInicial 5 this removes 0.5 intensity per second.
		light.intensity = light.intensity - valorInicial * 0.5f * Time.deltaTime / 5;
	}
	
	void Main()
	{
	}
}
