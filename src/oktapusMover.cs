/*
 * Moves the object back and forth along z, from its starting position to offset units ahead and
 * back, easing with SmoothStep. Each leg takes 1/speed seconds, which is 2 s at the default 0.5.
 */
using UnityEngine;
using System.Collections;

public class oktapusMover : MonoBehaviour {
	
	public float speed=0.5f;
	public float offset = 2.5f;
	private Vector3 startingPos;
	
	private float newTarget;
	private bool canCycle = true;
	
	private void Awake()
	{
		startingPos = transform.position;
		newTarget = startingPos.z + offset;
	}
	
	// Update is called once per frame
	void Update () {
		// canCycle keeps a single move-then-back chain running; back sets it true again when it
		// ends at the start.
		if (canCycle)
		{
			StartCoroutine(move());
			canCycle = false;
		}
	}
	
	IEnumerator move()
	{
		float t = 0;
        while(t < 1.0f)
        {
            t += Time.deltaTime * speed;
			transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.SmoothStep( startingPos.z, newTarget, t));
            yield return 0;
			
        }
		
		// The return leg starts only when the finished leg ends exactly on the target.
		if (transform.position.z == newTarget)
		{
			StartCoroutine(back());
		}
	}
	
	
	IEnumerator back()
	{
		float t = 0;
        while(t < 1.0f)
        {
            t += Time.deltaTime * speed;
			transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.SmoothStep(  newTarget, startingPos.z,t));
            yield return 0;
			
        }
		
		if (transform.position.z == startingPos.z )
		{
			canCycle = true;
		}
	}
	
	
	
	
	
}
