/*
 * Spins the object about y at 60 degrees per second, starting from a random angle between 0 and 90
 * degrees.
 */
using UnityEngine;

public class starRotator : MonoBehaviour {

	
	private float speed = 60f;
	
	void Start () 
	{
		transform.eulerAngles = new Vector3(0,Random.Range(0f,90f),0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate(0,speed*Time.deltaTime,0);
	}
}
