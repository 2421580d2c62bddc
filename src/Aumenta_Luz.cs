/*
 * Once liga is set, raises the light's intensity each frame until it passes ValorFinal.
 */
using UnityEngine;

[System.Serializable]
public class Aumenta_Luz : MonoBehaviour
{

	public float valorInicial;

	public float ValorFinal;

	public float Incremento;

	public bool liga;

	public Aumenta_Luz()
	{
		ValorFinal = 5;
		Incremento = 2;
	}

	void Start()
	{
		light.intensity = valorInicial;
	}

	void Update()
	{
		if (liga)
		{
			if (!(light.intensity > ValorFinal))
			{
				// With Incremento 2 the rise is 0.25 per second, so intensity goes from 0 to 5 in
				// 20 s; the last step may carry it just past ValorFinal.
				light.intensity = light.intensity + 0.5f * Time.deltaTime / Incremento;
			}
			if (!(light.intensity < ValorFinal))
			{
				return;
			}
		}


	}

	public void LigaLuz()
	{
		liga = true;
		print(liga);
	}

	void Main()
	{
	}
}
