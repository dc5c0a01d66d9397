/*
 * Destroys its object delay seconds after it starts, five by default.
 */
using UnityEngine;

public class particleSelfDestroy : MonoBehaviour {
	
	public float delay = 5;

	void Start ()
	{
		Destroy(gameObject, delay);
	}
	
}
