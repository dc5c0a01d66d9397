/*
 * Loads two fonts from Resources in Awake. In Start, and only for 3D text, it picks the coloured
 * or the general font by needsColoredFont and sets the TextMesh text to the translation of
 * langEntry.
 */
using UnityEngine;

public class changeLanguage : MonoBehaviour {

	public bool is3dText;
	public bool needsColoredFont = true;
	public string langEntry;
	private Font enFont;
	private Material enFontMat;
	
	private Font generalFont;
	private Material generalFontMat;
	
	void  Awake()
	{
		// Each font and its material share one resource path and are told apart by the requested
		// type.
		enFont = Resources.Load("Fonts/special/BigBottom", typeof(Font)) as Font;
		enFontMat = Resources.Load("Fonts/special/BigBottom", typeof(Material)) as Material;
		
		generalFont = Resources.Load("Fonts/general/general", typeof(Font)) as Font;
		generalFontMat = Resources.Load("Fonts/general/general", typeof(Material)) as Material;
	}
	
	void Start()
	{
		// Objects with is3dText false are left untouched.
		if (is3dText)
		{
			if (needsColoredFont)
			{
				gameObject.GetComponent<TextMesh>().font = enFont; 
				gameObject.GetComponent<MeshRenderer>().material = enFontMat; 
			} else 
			{
				gameObject.GetComponent<TextMesh>().font = generalFont; 
				gameObject.GetComponent<MeshRenderer>().material = generalFontMat; 
			}
			
			GetComponent<TextMesh>().text = LanguageManager.Translate(langEntry);
		}
		
		
	}
}
