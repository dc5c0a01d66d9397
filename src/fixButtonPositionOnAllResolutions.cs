/*
 * Shifts this object horizontally at start to suit the screen's height-to-width ratio, keeping its
 * y and z.
 */
using UnityEngine;

public class fixButtonPositionOnAllResolutions : MonoBehaviour {
	// Use this for initialization
	float positionFix;
	float initialPosition;

	void Start () {
		initialPosition = transform.position.x;
		
		float _screenW = Screen.width;
		float _screenH = Screen.height;
		
		float aspect = _screenH / _screenW;
		
		if (aspect <= 1.67f && aspect > 1.6f) {
			positionFix = 0;
		}else 
			if (aspect > 1.67f && aspect <= 1.78f) {
				//go to left
				positionFix = (aspect - 1.67f) * 3.4f;
				// Between 1.67 and 1.78 the shift points away from x = 0, about 0.37 at a ratio of
				// 1.7778. From 1.5 to 1.6 it moves toward zero. Other ratios leave the object
				// where it is.
				if(initialPosition >= 0)
					positionFix *= 1;
				else
					positionFix *= -1;
		}else 
			if (aspect >= 1.5f && aspect <= 1.6f) {
				//go to right
				positionFix = (1.67f - aspect ) * 3.4f;
				if(initialPosition >= 0)
					positionFix *= -1;
				else
					positionFix *= 1;
		}
		transform.position = new Vector3(initialPosition + positionFix, transform.position.y , transform.position.z);
	}
}
