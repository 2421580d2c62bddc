/*
 * Three seconds after start, sets liga on the Aumenta_Luz found on this object or its children,
 * then clears it three seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrueinSeconds : MonoBehaviour
{

	public bool liga;

	IEnumerator Start()
    {
        
		yield return new WaitForSeconds(3);
		liga = true;
		Aumenta_Luz script = (Aumenta_Luz)GetComponentInChildren(typeof(Aumenta_Luz));
		script.liga = true;
        yield return new WaitForSeconds(3);
        {
			Aumenta_Luz script2 = (Aumenta_Luz)GetComponentInChildren(typeof(Aumenta_Luz));
			script2.liga = false;
		}
	}
	
	void Main()
	{
	}
}
