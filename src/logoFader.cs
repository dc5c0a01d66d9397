/*
 * Plays a timed splash sequence: each logo material stays on the renderer for 3.3 seconds, and
 * each change of logo starts an alpha ramp of about one second. After the last logo, the menu
 * scene loads. Awake also stores EN as the game language, and Start keeps the screen from
 * sleeping.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class logoFader : MonoBehaviour {
	private float logoShowDelay = 3.3f;
	private float startTime;
	private int cnt;	
	public Material[] logoMaterialArray;
		
	
	void Awake()
	{
		PlayerPrefs.SetString("GAME_LANGUAGE", "EN");
	}
	
	// Use this for initialization
	void Start () 
	{
		startTime =Time.timeSinceLevelLoad;
		GetComponent<Renderer>().material = logoMaterialArray[0];
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b,0.5f);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	
		animateLogos();
	}
	
	
	private void animateLogos()
	{
		// Example with three materials: the logos show over 0 to 3.3 s, 3.3 to 6.6 s and 6.6 to
		// 9.9 s, and the next frame after 9.9 s loads the menu.
		if (Time.timeSinceLevelLoad <startTime+logoShowDelay)
		{
			GetComponent<Renderer>().material = logoMaterialArray[cnt];	
			
		} else 
		if (cnt < logoMaterialArray.Length-1)
		{
			StartCoroutine(fadeToWhite());
			cnt++;
			startTime+=logoShowDelay;		
			
		} else
		{
			//Load MENU			
		SceneManager.LoadScene("_menu-c#");
		}
		
	}
	
	IEnumerator fadeToWhite()
	{
		print ("logo changed");
		// Alpha restarts at 0 and rises by each frame's deltaTime until it passes 1.
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b,0);
        float t = 0;
        while(t <= 1.0f)
        {
            t += Time.deltaTime;
            GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, t);
            yield return 0;
        }
    }
	
}
