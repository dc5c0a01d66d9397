/*
 * Holds the saved language code, KH when none is stored, and sends every lookup to the string
 * table of that code.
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
		return currentLang == "EN" ? stringTable_EN.getTranslated(_phrase) : stringTable_KH.getTranslated(_phrase);
	}
		
}
