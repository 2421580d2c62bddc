/*
 * Every changeInterval seconds, switches the material's main texture to a random entry from
 * textures.
 */
using UnityEngine;
using System.Collections;

public class TextureListChangerRandom : MonoBehaviour
{
	public Texture[] textures;
	public int changeInterval = 2;
	/// <summary>
	/// 1 means ready; the coroutine holds it at 0 while it waits, so Update starts only one at a
	/// time.
	/// </summary>
	private int TimePassed = 1;

	void  Start (){
		if (textures.Length > 0)
			renderer.material.mainTexture = textures[0];
	}
	
	void  Update (){
	if (textures.Length==0) return;
		if (TimePassed == 1)StartCoroutine (ActualizeTexture());
	
	}
	
	IEnumerator  ActualizeTexture (){
		TimePassed = 0;
		renderer.material.mainTexture = textures[Random.Range (0, textures.Length)];
		yield return new WaitForSeconds(changeInterval);
		TimePassed = 1;
	}
}
