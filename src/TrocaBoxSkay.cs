/*
 * After five seconds, Main prints a marker and calls ChangeSkyBox. ChangeSkyBox sets
 * RenderSettings.skybox to skybox2Material and prints a second marker when skybox1Material was
 * active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TrocaBoxSkay : MonoBehaviour
{
	public Material skybox1Material;

	public Material skybox2Material;

	public virtual void ChangeSkyBox()
	{
		if (RenderSettings.skybox == skybox1Material)
		{
			RenderSettings.skybox = skybox2Material;
			MonoBehaviour.print("B");
		}
		else
		{
			RenderSettings.skybox = skybox2Material;
		}
	}

	public virtual IEnumerator Main()
	{
		yield return new WaitForSeconds(5f);
		MonoBehaviour.print("A");
		ChangeSkyBox();
	}
}
