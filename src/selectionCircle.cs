/*
 * Pulses the object as a grey whose channels run between 0.3 and 1.0, with a full rise and fall
 * taking about 1.27 seconds.
 */
using UnityEngine;

public class selectionCircle : MonoBehaviour {

	void Update () {
		animateFrame();
	}
	
	private void animateFrame()
	{
		GetComponent<Renderer>().material.color = new Color(0.3f + Mathf.PingPong(Time.time * 1.1f, 0.7f), 0.3f + Mathf.PingPong(Time.time * 1.1f, 0.7f), 0.3f + Mathf.PingPong(Time.time * 1.1f, 0.7f));
	}
	
}
