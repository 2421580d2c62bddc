/*
 * Sets a TextMesh's text from List on the chosen mouse or collision events, either stepping
 * through the entries in order or picking one at random. After each change, the BoxCollider's
 * depth is set to sizeZFontConstant.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(TextMesh))]
public class TextChanger : MonoBehaviour
{
	public string[] List;
	public int sizeZFontConstant;
	public bool onMouseClickDown = false;
	public bool onMouseClickUp;
	public bool onMouseEnter;
	public bool onMouseExit;
	public bool onCollision;
	public bool PlayRandom;
	/// <summary>
	/// Next entry for Apply; it wraps back to 0 after the last entry.
	/// </summary>
	private int index;
	

	// Use this for initialization
	void  Start (){
		ResetCollider();
	}

	/// <summary>
	/// Only z is replaced; x and y keep the collider's current size.
	/// </summary>
	public void  ResetCollider (){
		BoxCollider box = GetComponent<BoxCollider>();
		Vector3 size = box.size;
		size.z = sizeZFontConstant;
		box.size = size;
	}
	
	public void  ApplyRandom (){
		if (List.Length > 0) {
			GetComponent<TextMesh>().text = List[Random.Range (0, List.Length)];	
			ResetCollider();
		}
		
	}
	
	/// <summary>
	/// With three entries, successive calls show List[0], List[1] and List[2], then List[0] again.
	/// </summary>
	public void  Apply (){
		if (List.Length > 0) {
			GetComponent<TextMesh>().text = List[index];
			index++;
			if (index >= List.Length) index = 0;
			ResetCollider();
		}
	}
	
	void  OnCollisionEnter ( Collision collision  ){
		// The else belongs to the inner if, so when onCollision is false, neither method runs.
		if (onCollision)
		if  (PlayRandom)
			ApplyRandom();
		else Apply();
	}
	
	void  OnMouseEnter (){
		if (onMouseEnter) 
		if  (PlayRandom)
			ApplyRandom();
		else Apply();
	}
	
	void  OnMouseExit (){
		if (onMouseExit)
		if  (PlayRandom)
			ApplyRandom();
		else Apply();
	}
	
	void  OnMouseDown (){
		if (onMouseClickDown)
		if  (PlayRandom)
			ApplyRandom();
		else Apply();
	}
	
	void  OnMouseUp (){
		if (onMouseClickUp)
		if  (PlayRandom)
			ApplyRandom();
		else Apply();
	}
	
	
	
}
