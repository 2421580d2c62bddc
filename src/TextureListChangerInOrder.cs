/*
 * Cycles the material's main texture through textures in order, one every changeInterval seconds
 * of game time.
 */
using UnityEngine;

public class TextureListChangerInOrder : MonoBehaviour
{
	public Texture[] textures;
	public float changeInterval = 0.33f;
	
	void  Start (){
		if (textures.Length > 0)
			renderer.material.mainTexture = textures[0];
	}
	
	void  Update (){
		if (textures.Length==0) return;
			// For example, Time.time 1.0 with an interval of 0.33 gives index 3.
			int index = (int)(Time.time / changeInterval);
			index = index % textures.Length;
			renderer.material.mainTexture = textures[index];
	}
}
