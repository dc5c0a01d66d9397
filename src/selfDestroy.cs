/*
 * Destroys its object a fixed 1.5 seconds after it starts.
 */
using UnityEngine;

public class selfDestroy : MonoBehaviour {

	private float delay =1.5f;

	void Start ()
	{
		Destroy(gameObject, delay);
	}
	
}
