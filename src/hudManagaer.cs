/*
 * Runs the in-game HUD. Each frame it eases a pause panel toward its shown or hidden x position
 * and checks for a tap or click on named HUD objects. It also keeps the sound button texture and
 * the audio pause in step with a saved sound flag. Escape and the pause button share one toggle
 * that freezes time through PauseGame and thaws it through UnPauseGame, while the replay and menu
 * buttons load scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class hudManagaer : MonoBehaviour {
	private bool shouldDisplay;
	/// <summary>
	/// Set by listenForPause while the panel is shown, so the next toggle hides the panel instead
	/// of showing it again.
	/// </summary>
	private bool canMenuStop;
	private float startX = .72f;
	private float endX = -7.5f;
	
	public Color statColor = Color.yellow;
	public GameObject soundButton;
	public Texture2D[] soundBtnTextures;
	
	private static bool soundEnable = true;
	
	private float savedTimeScale;
	public GameObject pausePlane;

	private Page currentPage;
	private enum Page{PLAY,PAUSE };
	
	public GameObject pauseHolder;
	
	private RaycastHit hitInfo;
    private Ray ray;
	
	private void Awake()
	{
		pauseHolder.transform.localPosition = new Vector3(startX, pauseHolder.transform.localPosition.y, pauseHolder.transform.localPosition.z);
		shouldDisplay=false;
		canMenuStop = false;
		
		// Time settings persist across scene loads, so a reload from the paused state would
		// otherwise start with timeScale still at 0.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		pausePlane.SetActive(false);
		AudioListener.volume = 1.0f;
		
		// A missing key reads as 0, so sound starts off until 1 is saved.
		if (PlayerPrefs.GetInt ("soundEnabled")==1)
		{
			soundEnable = true;
		} else 
		{
			soundEnable = false;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		listenForPause();
		StartCoroutine(touchManager());
		
		
		if (soundEnable)
		{
			soundButton.GetComponent<Renderer>().material.mainTexture= soundBtnTextures[0];
			
		} else {
			soundButton.GetComponent<Renderer>().material.mainTexture= soundBtnTextures[1];
		}
		
		
		if (Input.GetKeyDown(KeyCode.Escape) && !GlobalGameManager.gameIsCompleted)
		{
			switch (currentPage) 
			{
			case Page.PLAY:
				PauseGame();
				break;
			case Page.PAUSE:
				UnPauseGame();
				break;
			default:
				currentPage = Page.PLAY;
				break;
			}
			
			
			// Together with the check below, this toggles the panel. If it is already shown,
			// canMenuStop is true and the panel hides; if it is hidden, it slides in.
			shouldDisplay = true;
			
			
			if (shouldDisplay && canMenuStop)
			{
				shouldDisplay=false;
			}
			
		}
		
		// Runs after the Escape handling, so with sound on it lifts the audio pause PauseGame set,
		// while PauseGame's volume of 0 keeps the audio silent.
		if (soundEnable)
		{
			AudioListener.pause = false;
		} else 
		{
			AudioListener.pause = true;
		}
		
		
	}
	
	
	/// <summary>
	/// Moves the panel a quarter of the remaining gap each frame. From 0.72 toward -7.5 the gap
	/// shrinks 8.22, 6.17, 4.62, so the slide speed follows the frame rate.
	/// </summary>
	private void  listenForPause()
	{
		if (shouldDisplay)
		{
			pauseHolder.transform.localPosition = new Vector3(Mathf.Lerp(pauseHolder.transform.localPosition.x, endX, 0.25f), pauseHolder.transform.localPosition.y,pauseHolder.transform.localPosition.z);
			canMenuStop=true;
		} else 
		{
			pauseHolder.transform.localPosition = new Vector3(Mathf.Lerp(pauseHolder.transform.localPosition.x, startX, 0.25f), pauseHolder.transform.localPosition.y,pauseHolder.transform.localPosition.z);
			canMenuStop=false;
		}
	}
	
	/// <summary>
	/// Maps object names to the action codes used by the switch below; names that are not listed do
	/// nothing.
	/// </summary>
	Dictionary<string, int> dictionary = new Dictionary<string, int>(){
		{"_replay",0},
		{"winReply",1},
		{"_sound",2},
		{"_menu",3},
		{"winMenu",4},
		{"_pauseHUD",5},
	};
	private IEnumerator touchManager()
	{
		if (Input.touches.Length>0 && Input.touches[0].phase==TouchPhase.Ended )
		{
			ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
			
		} else 
		if (Input.GetMouseButtonUp(0) )
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		} else 
		{
			yield break;
		}
		if (Physics.Raycast(ray, out hitInfo))
		{
			string objectHitName = hitInfo.transform.gameObject.name;
			int _res;
			if(dictionary.TryGetValue(objectHitName, out _res)){
				switch(_res){
					case 0: //REPLAY			
						// Volume is reset because PauseGame may have left it at 0, and the
						// listener setting outlives the scene load.
						AudioListener.volume = 1;		
						SceneManager.LoadScene(SceneManager.GetActiveScene().name);			
						break;
					case 1: //WINREPLAY			
						AudioListener.volume = 1;		
						SceneManager.LoadScene (SceneManager.GetActiveScene().name);			
					break;
					// Only flips and saves the flag; the lines in Update after this call apply the
					// texture and the audio pause.
					case 2://SOUND 
						if (soundEnable)
						{
							soundEnable = false;
							PlayerPrefs.SetInt("soundEnabled",0);
						} else {
							soundEnable = true;
							PlayerPrefs.SetInt("soundEnabled",1);
						}			
						break;
					
					case 3://MENU
						AudioListener.volume = 1;	
						SceneManager.LoadScene("_menu-c#");	
					break;
					
					case 4: //WINMENU
						AudioListener.volume = 1;	
						SceneManager.LoadScene("_menu-c#");		
						break;
					case 5://PAUSE HUD
						if (!GlobalGameManager.gameIsCompleted)
						{
							switch (currentPage) 
							{
							case Page.PLAY:
								PauseGame();
								break;
							case Page.PAUSE:
								UnPauseGame();
								break;
							default:
								currentPage = Page.PLAY;
								break;
							}
							
							shouldDisplay = true;
							
							if (shouldDisplay && canMenuStop)
							{
								shouldDisplay=false;
							}
						}
						
						break;
				}
			}
			
		}
	}


	private void PauseGame() {
		
		savedTimeScale = Time.timeScale;
		Time.timeScale = 0;
		AudioListener.pause = true;
		AudioListener.volume = 0;
        pausePlane.SetActive(true);
        currentPage = Page.PAUSE;
    }

	private void UnPauseGame() {
		
		Time.timeScale = savedTimeScale;
		AudioListener.pause = false;
		AudioListener.volume = 1;
        pausePlane.SetActive(false);
        currentPage = Page.PLAY;
    }

    private bool IsGamePaused() {
        return Time.timeScale == 0;
    }

	void OnApplicationPause( bool pause) 
	{
		
	}



}
