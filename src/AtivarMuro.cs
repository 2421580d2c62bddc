/*
 * Writes a 0/1 flag under the PlayerPrefs key Heidegger_09: Start stores 0, waits 20 seconds, then
 * AtivaMuro stores 1 and reads it back five seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AtivarMuro : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares one value.
	/// </summary>
	public static int play;

	public bool Heidegger_09;

	public virtual IEnumerator Start()
	{
		play = 0;
		PlayerPrefs.SetInt("Heidegger_09", play);
		MonoBehaviour.print(play);
		yield return new WaitForSeconds(20f);
		StartCoroutine_Auto(AtivaMuro());
	}

	public virtual IEnumerator AtivaMuro()
	{
		play = 1;
		PlayerPrefs.SetInt("Heidegger_09", play);
		yield return new WaitForSeconds(5f);
		play = PlayerPrefs.GetInt("Heidegger_09", play);
		MonoBehaviour.print("Heidegger_09" + play);
	}

	public virtual void Main()
	{
	}
}
