/*
 * Shows a prize labelled with the static point value in black text. The prize glides in x and z
 * toward a fixed point, then grows, fades and destroys itself once it is near that point.
 */
using UnityEngine;
using System.Collections;

public class starPrize : MonoBehaviour {

	public GameObject child3DText;
	
	private Vector3 startingPos;
	private float startTime;
	private Vector3 destination = new Vector3(0,1f,1.3f);

	public static int  point;	
	void Start () 
	{
		
		startingPos = transform.position;
		startTime = Time.time;
		
		child3DText.GetComponent<TextMesh>().color = new Color(0,0,0);
		child3DText.GetComponent<TextMesh>().text = point.ToString();
	}
	
	void Update () 
	{
		StartCoroutine(run());
		
		
		
		if (transform.localScale.x >3.3f)
		{
			transform.localScale = new Vector3(3.3f,transform.localScale.y,3.3f);
		}
	}
	
	IEnumerator run()
	{
		// SmoothStep takes the elapsed seconds as t, so the glide finishes in one second; at 0.5 s
		// the object is halfway.
		transform.position = new Vector3(Mathf.SmoothStep( startingPos.x, destination.x, Time.time - startTime), transform.position.y, Mathf.SmoothStep( startingPos.z, destination.z, Time.time - startTime));
		
		 // A new run starts every frame, so while the prize is within 2.5 units each frame adds
		 // growth, capped at 3.3 by Update, and each of those runs adds a fade step 1.5 s later.
		 if (Vector3.Distance(transform.position,destination) < 2.5f)
		{
			transform.localScale +=new Vector3 (Time.deltaTime*5,0,Time.deltaTime*5);
			
			yield return new WaitForSeconds(1.5f);
			
			GetComponent<Renderer>().material.color -= new Color(0f, 0f, 0f,1.5f*Time.deltaTime);
			child3DText.GetComponent<Renderer>().material.color -= new Color(0.2f, 0.2f, 0f,1.5f*Time.deltaTime);
			
			Destroy(gameObject,0.5f);
		}
		
		
	}
	
}
