using UnityEngine;
using System;

[Serializable]
public class trigger : MonoBehaviour
{
	virtual public void Main()
	{
		// Main does not run as a Unity message in C#, so this line only takes effect if something
		// calls Main explicitly.
		gameObject.collider.isTrigger = true;
	}
}
