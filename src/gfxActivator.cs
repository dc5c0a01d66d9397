/*
 * Applies the saved graphics flag once at start: a value of 1 switches on one set of objects, and
 * any other value switches off another set. The flag stays readable through a static field.
 */
using UnityEngine;

public class gfxActivator : MonoBehaviour {

	public GameObject[] mustBeActiveObjects;
	public GameObject[] mustBeDeactiveObjects;
	public static int gfxActiveFlag;

	void Start () 
	{
		gfxActiveFlag = PlayerPrefs.GetInt ("gfxEnabled");
		
		if (gfxActiveFlag==1)
		{
			for (int i=0; i< mustBeActiveObjects.Length; i++)
			{
				mustBeActiveObjects[i].SetActive(true);
			}
			
		} else 
		{
			for (int i=0; i< mustBeDeactiveObjects.Length; i++)
			{
				mustBeDeactiveObjects[i].SetActive(false);
			}
		}
		
		
	}
	
}
