/*
 * Holds the saved language code, KH when none is stored, and sends every lookup to
 * stringTable_KH.getTranslated whatever that code is.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour {

	public static string currentLang;
	
	void Awake()
	{
		currentLang = PlayerPrefs.GetString("GAME_LANGUAGE","KH");
	}
	
	//Access translation from Keys
	public static string Translate(string _phrase)
	{
		return (stringTable_KH.getTranslated(_phrase));
	}
		
}
