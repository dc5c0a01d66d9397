/*
 * Drives the options screen. Awake reads each saved preference (sound, graphics, background index,
 * movement mode and language) and shows it on its button or preview plane. Each frame, a tap or
 * click on a named button changes that setting, swaps its texture and writes it to player
 * preferences at once. manualMove is public static so other scripts can read it, and the OK button
 * plays its sound before returning to the menu scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class optionsManager : MonoBehaviour {

	private RaycastHit hitInfo;
	private Ray ray;
	private string objectHitName;
	
	// Sfx
	public AudioClip tapSfx;
	public AudioClip tapOkSfx;

	
	// On/OFF switch for sound
	public GameObject soundBTN;
	public Texture2D[] soundBtnTextures;
	/// <summary>
	/// On this screen texture 1 means on and texture 0 means off, the reverse of the HUD sound
	/// button.
	/// </summary>
	private static bool soundEnable = true;
	
	// On/OFF switch for GFX
	public GameObject gfxBTN;
	public Texture2D[] gfxBtnTextures;
	private static bool gfxEnable = true;
	
	
	// MOVE CONTROL manual / auto
	public static bool manualMove;
	public GameObject manualBTN;
	public GameObject autoBTN;	
	/// <summary>
	/// Index 1 is the checked look and 0 the unchecked one; exactly one of manual and auto is shown
	/// as checked.
	/// </summary>
	public Texture2D[] movementCheckTextures;
	
	
	// BACKGROUND SELECT AND BACKGROUNGD PREVIEW
	private static int bgIndex;
	public GameObject bgNextBTN;
	public GameObject bgPrevBTN;
	public GameObject bgPreviewPlane;
	public Texture2D[] bgTextures;

	//LANGUAGE SELECT AND BACKGROUNGD PREVIEW
	private static int langIndex;
	public GameObject langNextBTN;
	public GameObject langPrevBTN;
	public GameObject langPreviewPlane;
	public Texture2D[] langTextures;


		
	void Awake()
	{
		
		//SOUND AND MUSIC
		if (PlayerPrefs.GetInt ("soundEnabled")==1)
		{
			// A missing key reads as 0, so sound starts muted until 1 is saved.
			AudioListener.volume = 1;
			soundBTN.GetComponent<Renderer>().material.mainTexture = soundBtnTextures[1];
			
			soundEnable=true;
		} else 
		{
			AudioListener.volume = 0;
			soundBTN.GetComponent<Renderer>().material.mainTexture = soundBtnTextures[0];			
			soundEnable=false;
		}
		
		
		//GFX
		if (PlayerPrefs.GetInt ("gfxEnabled")==1)
		{
		gfxBTN.GetComponent<Renderer>().material.mainTexture = gfxBtnTextures[1];
		gfxEnable=true;
		} else 
		{		
		gfxBTN.GetComponent<Renderer>().material.mainTexture = gfxBtnTextures[0];			
		gfxEnable=false;
		}
		
		
		//BACKGROUND SELECT
		int index = PlayerPrefs.GetInt ("bgIndex");
		bgPreviewPlane.GetComponent<Renderer>().material.mainTexture = bgTextures[index];
		bgIndex = index;
		
		//MOVE CNTROL
		if (PlayerPrefs.GetInt ("manualMove")==1)
		{
			manualBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[1];
			autoBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[0];
			manualMove=true;
		} else {
			manualBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[0];
			autoBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[1];
			manualMove=false;
		}

		// LANG
		if (PlayerPrefs.GetString ("GAME_LANGUAGE")=="EN")
		{
			langPreviewPlane.GetComponent<Renderer>().material.mainTexture = langTextures[0];
			langIndex = 0;
		} else if (PlayerPrefs.GetString ("GAME_LANGUAGE")=="KH")
		{
			langPreviewPlane.GetComponent<Renderer>().material.mainTexture = langTextures[1];
			langIndex = 1;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// tapManager is a coroutine so that OK_Btn can wait before loading; on frames with no
		// release it ends at once.
		StartCoroutine(tapManager());
	}
	
	IEnumerator tapManager()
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
			objectHitName =hitInfo.transform.gameObject.name;
			switch (objectHitName)
			{
			// Each toggle flips the flag, saves 1 or 0 and swaps the texture. AudioListener.volume
			// is not changed here, so the new sound choice takes effect when a scene reads the
			// preference again.
			case "BTN_sound":				
				playSFX(tapSfx);
				if (soundEnable)
				{
					PlayerPrefs.SetInt("soundEnabled",0);				
					soundBTN.GetComponent<Renderer>().material.mainTexture = soundBtnTextures[0];
					soundEnable=false;
				} else {
					
					PlayerPrefs.SetInt("soundEnabled",1);
					soundBTN.GetComponent<Renderer>().material.mainTexture = soundBtnTextures[1];
					soundEnable=true;
				}					
				break;		
				
			case "BTN_gfx":
				playSFX(tapSfx);
				if (gfxEnable)
				{
					PlayerPrefs.SetInt("gfxEnabled",0);				
					gfxBTN.GetComponent<Renderer>().material.mainTexture = gfxBtnTextures[0];
					gfxEnable=false;
				} else {
					
					PlayerPrefs.SetInt("gfxEnabled",1);
				
					gfxBTN.GetComponent<Renderer>().material.mainTexture = gfxBtnTextures[1];
					gfxEnable=true;
				}			
				break;		
			case "BTN_next":
				playSFX(tapSfx);
				// Steps forward: 0 to 1, 1 to 2, 2 to 3, 3 to 4, and any other value, including 4,
				// back to 0.
				if (bgIndex==0)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[1];
					bgIndex =1;
					PlayerPrefs.SetInt ("bgIndex",1);
				} else if (bgIndex==1)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[2];
					bgIndex =2;
					PlayerPrefs.SetInt ("bgIndex",2);
				} else if (bgIndex==2)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[3];
					bgIndex =3;
					PlayerPrefs.SetInt ("bgIndex",3);
				} else if (bgIndex==3)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[4];
					bgIndex =4;
					PlayerPrefs.SetInt ("bgIndex",4);
				}  else 
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[0];
					bgIndex =0;
					PlayerPrefs.SetInt ("bgIndex",0);
				}
				break;
				
			case "BTN_prev":
				playSFX(tapSfx);
				// Steps back: 0 to 4, 4 to 3, 3 to 2, 2 to 1, and any other value, including 1, to
				// 0.
				if (bgIndex==0)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[4];
					bgIndex =4;
					PlayerPrefs.SetInt ("bgIndex",4);
				} else if (bgIndex==4)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[3];
					bgIndex =3;
					PlayerPrefs.SetInt ("bgIndex",3);
				} else if (bgIndex==3)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[2];
					bgIndex =2;
					PlayerPrefs.SetInt ("bgIndex",2);
				} else if (bgIndex==2)
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[1];
					bgIndex =1;
					PlayerPrefs.SetInt ("bgIndex",1);
				}  else 
				{
					bgPreviewPlane.GetComponent<Renderer>().material.mainTexture =  bgTextures[0];
					bgIndex =0;
					PlayerPrefs.SetInt ("bgIndex",0);
				} 
				break;
				
			case "BTN_L_next":
				playSFX(tapSfx);
				// With two languages, next and prev both just swap between EN and KH.
				if (langIndex==0)
				{
					langPreviewPlane.GetComponent<Renderer>().material.mainTexture = langTextures[1];
					langIndex=1;
					PlayerPrefs.SetString("GAME_LANGUAGE", "KH");
				} else
				{
					langPreviewPlane.GetComponent<Renderer>().material.mainTexture = langTextures[0];
					langIndex=0;
					PlayerPrefs.SetString("GAME_LANGUAGE", "EN");
				}
				break;
				
			case "BTN_L_prev":
				playSFX(tapSfx);
				if (langIndex==0)
				{
					langPreviewPlane.GetComponent<Renderer>().material.mainTexture = langTextures[1];
					langIndex=1;
					PlayerPrefs.SetString("GAME_LANGUAGE", "KH");
				} else
				{
					langPreviewPlane.GetComponent<Renderer>().material.mainTexture = langTextures[0];
					langIndex=0;
					PlayerPrefs.SetString("GAME_LANGUAGE", "EN");
				}
				break;
				
			// Both checkboxes are set so that exactly one looks checked, and manualMove is saved
			// as 0 or 1.
			case "BTN_movementAuto":
				playSFX (tapSfx);
				manualBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[0];
				autoBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[1];
				PlayerPrefs.SetInt ("manualMove",0);
				manualMove = false;
				break;
				
			case "BTN_movementManual":
				playSFX (tapSfx);
				manualBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[1];
				autoBTN.GetComponent<Renderer>().material.mainTexture = movementCheckTextures[0];
				PlayerPrefs.SetInt ("manualMove",1);
				manualMove = true;
				break;
			case "OK_Btn":
				playSFX (tapOkSfx);
				// The quarter-second wait gives the OK sound time to play before the scene
				// changes.
				yield return 	new WaitForSeconds(0.25f);
				SceneManager.LoadScene("_menu-c#");
				
				break;
		
			}
			
		}

	}
	
	
	/// <summary>
	/// Swaps the clip, but a tap during playback does not call Play again.
	/// </summary>
	void playSFX (AudioClip _sfx)
	{
		GetComponent<AudioSource>().clip = _sfx;
		if (!GetComponent<AudioSource>().isPlaying)
		{
			GetComponent<AudioSource>().Play();
		}
	}
	
	
	
}
