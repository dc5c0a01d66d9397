/*
 * Prepares and animates the menu scene. Awake writes default PlayerPrefs on first launch, forces
 * singleMode to 1 and sets the global volume from soundEnabled. Start hides the buttons, moves the
 * buttons and the two logos to fixed starting spots, records those spots in
 * menuItemsStartingPositions, and starts one slide-in coroutine per button plus one per logo. The
 * coroutines read the recorded starts, so they must begin after Start has filled the array.
 */
using UnityEngine;
using System.Collections;

public class menuManager : MonoBehaviour {
	
	public GameObject[] menuButtons;
	private float[] menuItemsStartingPositions;
	public GameObject[] logos;
	public float[] finalPositionX;

	// Use this for initialization
	void Awake()
	{

		Time.timeScale = 1;
		// Set global audio to 100% for menu and other scene
		AudioListener.volume = 1;
		
		// InitOK records that the defaults were written, so they are set only once and later
		// changes to them persist.
		if(!PlayerPrefs.HasKey("InitOK")) {
			PlayerPrefs.SetInt("InitOK",1);
			PlayerPrefs.SetInt("soundEnabled",1);
			PlayerPrefs.SetInt("gfxEnabled",1);
			PlayerPrefs.SetInt("bgIndex",1);
			PlayerPrefs.SetInt("manualMove",0);
			PlayerPrefs.SetString("GAME_LANGUAGE","EN");
			
			AudioListener.volume = 1;
		}
		// Written on every load, so one-player mode is the default each time the menu opens.
		PlayerPrefs.SetInt("singleMode", 1);
		
		// Set menu music sound enable / disable
		if(PlayerPrefs.GetInt("soundEnabled") == 1) {
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;
		}
	}

	void Start () {
		//avoid screen sleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		//Makes Buttons ready
		foreach(GameObject btn in menuButtons){
			btn.GetComponent<Renderer>().material.color = new Color(btn.GetComponent<Renderer>().material.color.r,
			                                                        btn.GetComponent<Renderer>().material.color.g,
			                                                        btn.GetComponent<Renderer>().material.color.b,
			                                                        0);
			// Every button starts at local x = -8 with zero alpha, and bringIn slides it in from
			// there.
			btn.transform.localPosition = new Vector3(-8,btn.transform.localPosition.y,btn.transform.localPosition.z);
		}
		//Makes logos ready
		logos[0].transform.localPosition = new Vector3(logos[0].transform.localPosition.x,
		                                               logos[0].transform.localPosition.y, 8);
		logos[1].transform.localPosition = new Vector3(logos[1].transform.localPosition.x, 
		                                               logos[1].transform.localPosition.y, -7);
		
		//	Saving initial position on x
		menuItemsStartingPositions = new float[7];
		// Button start values fill slots 0 to 4 and the logos' z values fill slots 5 and 6, so
		// five buttons and two logos are expected. bringIn indexes this array by button number.
		menuItemsStartingPositions[0] = menuButtons[0].transform.localPosition.x;
		menuItemsStartingPositions[1] = menuButtons[1].transform.localPosition.x;
		menuItemsStartingPositions[2] = menuButtons[2].transform.localPosition.x;
		menuItemsStartingPositions[3] = menuButtons[3].transform.localPosition.x;
		menuItemsStartingPositions[4] = menuButtons[4].transform.localPosition.x;
		menuItemsStartingPositions[5] = logos[0].transform.localPosition.z;
		menuItemsStartingPositions[6] = logos[1].transform.localPosition.z;
		
		animateObjects();
	}
	//=========================================
	//Function to make the animations
	//=========================================
	void animateObjects(){
		for (int i = 0; i < menuButtons.Length; i++){
			StartCoroutine(bringIn(i)); 
		}
		StartCoroutine( animateTitles(0));
		StartCoroutine( animateTitles(1));
	}
	
	//========================================
	// Coroutine to make the animations
	//========================================
	IEnumerator bringIn(int _index){
		// Staggers the buttons: button 0 waits 0.1 s and button 4 waits about 1.24 s.
		yield return new WaitForSeconds(_index /3.5f+0.1f);
		float t = 0;
		float alpha = 0;
		// t grows by about 1 per second, so each slide lasts about a second. SmoothStep clamps t,
		// so the last frame, where t passes 1, lands exactly on finalPositionX. Alpha rises at the
		// same rate.
		while(t <=1){
			t += Time.deltaTime * 1f;
			alpha += Time.deltaTime *1;
			menuButtons[_index].GetComponent<Renderer>().material.color = new Color(menuButtons[_index].GetComponent<Renderer>().material.color.r, 
			                                                                        menuButtons[_index].GetComponent<Renderer>().material.color.g, 
			                                                                        menuButtons[_index].GetComponent<Renderer>().material.color.b, 
			                                                                        alpha);
			menuButtons[_index].transform.localPosition = new Vector3(Mathf.SmoothStep(menuItemsStartingPositions[_index],finalPositionX[_index],t),
			                                                          menuButtons[_index].transform.localPosition.y,
			                                                          menuButtons[_index].transform.localPosition.z);
			yield return 0;
		}
	}
	
	IEnumerator animateTitles(int _index){
		float t = 0;
		switch(_index){
		case 0:{
			// Logo 0 waits 0.3 s, then eases from z 8 to 4.1 over about 1.33 s at rate 0.75.
			yield return new WaitForSeconds(0.3f);
			while(t <=1){
				t += Time.deltaTime * 0.75f;
				logos[_index].transform.localPosition = new Vector3(logos[_index].transform.localPosition.x,
				                                                    logos[_index].transform.localPosition.y,
				                                                    Mathf.SmoothStep(menuItemsStartingPositions[5],4.1f,t));
				yield return 0;
			}
			break;
		}
		case 1:{
			// Logo 1 starts after 0.7 s and takes about 2 s at rate 0.5 to ease from z -7 to -5.
			yield return new WaitForSeconds(0.7f);
			while(t <=1){
				t += Time.deltaTime *  0.5f;
				logos[_index].transform.localPosition = new Vector3(logos[_index].transform.localPosition.x,
				                                                    logos[_index].transform.localPosition.y,
				                                                    Mathf.SmoothStep(menuItemsStartingPositions[6],-5,t));
				yield return 0;
			}
			break;
		}
		}
	}
	
	//=========================================
	//Update: while running
	//=========================================
	// Update is called once per frame
	void Update () {
		// Unity also reports the Android back key as Escape, so that key quits the application
		// too.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
	}
}
