/*
 * Drives the main menu's 3D buttons. Each frame, Update starts touchManager, which turns a
 * finished touch or a released left mouse button into a ray from the main camera and reacts to the
 * name of the collider the ray hits. A hit on a start, help, credits or options button swaps in
 * the hover texture, plays the click sound through playSFX, waits 0.2 seconds and loads another
 * scene. The start buttons first store singleMode in PlayerPrefs. tapFlag, shared by Update and
 * the coroutine, stops input once a scene load is pending.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	
	public Texture2D startTex_normal, startTex_hover;
	public Texture2D start2Tex_normal, start2Tex_hover;
	public Texture2D helpTex_normal, helpTex_hover;
	public Texture2D aboutTex_normal, aboutTex_hover;
	public Texture2D optionsTex_normal, optionsTex_hover;
	
	public GameObject startBtn, start2Btn, helpBtn, aboutBtn, optionsBtn;
	public AudioClip menuClickSfx;
	
	bool tapFlag = false;
	
	void Awake()
	{
		// Resets the time scale and the physics step when the menu opens, so values set elsewhere
		// do not carry into it.
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
		Application.runInBackground = true;
	}
	
	void Start() {
		startBtn.GetComponent<Renderer>().material.mainTexture = startTex_normal;
		start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_normal;
		helpBtn.GetComponent<Renderer>().material.mainTexture = helpTex_normal;
		aboutBtn.GetComponent<Renderer>().material.mainTexture = aboutTex_normal;
		optionsBtn.GetComponent<Renderer>().material.mainTexture = optionsTex_normal;
		
	}
	// Update is called once per frame
	void Update () {
		// Once tapFlag is set, no further coroutines start, so taps during the 0.2 s delay before
		// a scene load are ignored.
		if(!tapFlag)
			StartCoroutine (touchManager());
	}
	
	//========================================
	// Touch Manager
	//========================================
	RaycastHit hitInfo;
	Ray ray;
	IEnumerator touchManager(){
		// A coroutine runs up to its first yield in the frame it is started, so this check sees
		// the current frame's touch or mouse state; with neither, the coroutine ends at once.
		if(Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended) {
			ray = Camera.main.ScreenPointToRay (Input.touches[0].position);
		}else if(Input.GetMouseButtonUp(0)) {
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		}else{
			yield break;
		}
		
		if(Physics.Raycast(ray, out hitInfo)) {
			string objectHitName = hitInfo.transform.gameObject.name;
			switch (objectHitName) {
			case "Button_1":{
				startBtn.GetComponent<Renderer>().material.mainTexture = startTex_hover;
				playSFX(menuClickSfx);
				
				// 1 marks one-player mode, and the two-player buttons below store 0.
				PlayerPrefs.SetInt("singleMode", 1);
				
				// Set before the wait so that Update stops polling while the click sound plays.
				tapFlag = true;
				yield return new WaitForSeconds(0.2f);
				UnityEngine.SceneManagement.SceneManager.LoadScene ("game-c#");
				break;
			}
			case "Button_BG_1P":{
				startBtn.GetComponent<Renderer>().material.mainTexture = startTex_hover;
				playSFX(menuClickSfx);
				
				PlayerPrefs.SetInt("singleMode", 1);
				
				tapFlag = true;
				yield return new WaitForSeconds(0.2f);
				UnityEngine.SceneManagement.SceneManager.LoadScene ("game-c#");
				break;
			}
			case "Button_2":{
				start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_hover;
				playSFX(menuClickSfx);
				
				PlayerPrefs.SetInt("singleMode", 0);
				
				tapFlag = true;
				yield return new WaitForSeconds(0.2f);
				UnityEngine.SceneManagement.SceneManager.LoadScene ("game-c#");
				break;
			}
			case "Button_BG_2P":{
				start2Btn.GetComponent<Renderer>().material.mainTexture = start2Tex_hover;
				playSFX(menuClickSfx);
				
				PlayerPrefs.SetInt("singleMode", 0);
				
				tapFlag = true;
				yield return new WaitForSeconds(0.2f);
				UnityEngine.SceneManagement.SceneManager.LoadScene ("game-c#");
				break;
			}
			case "Button_3":{
				hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = helpTex_hover;
				playSFX(menuClickSfx);
				tapFlag = true;
				yield return new WaitForSeconds(0.2f);
				UnityEngine.SceneManagement.SceneManager.LoadScene ("help-c#");
				break;
			}
			case "Button_4":{
				hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = aboutTex_hover;
				playSFX(menuClickSfx);
				tapFlag = true;
				yield return new WaitForSeconds(0.2f);
				UnityEngine.SceneManagement.SceneManager.LoadScene ("credit-c#");
				break;
			}
			case "Button_5":{
				hitInfo.transform.gameObject.GetComponent<Renderer>().material.mainTexture = optionsTex_hover;
				playSFX(menuClickSfx);
				tapFlag = true;
				yield return new WaitForSeconds(0.2f);
				UnityEngine.SceneManagement.SceneManager.LoadScene ("options-c#");
				break;
			}
			// RESET clears every saved preference but leaves tapFlag unset, so the menu keeps
			// responding.
			case "RESET": {
				PlayerPrefs.DeleteAll();
				break;
			}
			default:{
				break;
			}
			}
		}
	}
	
	//========================================
	// Function to play SFXs
	//========================================
	void playSFX(AudioClip _sfx){
		// Needs an AudioSource on this GameObject; if that source is already playing, the clip is
		// swapped but playback is not restarted.
		GetComponent<AudioSource>().clip = _sfx;
		if(!GetComponent<AudioSource>().isPlaying){
			GetComponent<AudioSource>().Play();
		}
	}
}
