/*
 * Acts as a loading screen: Start requests the level named under PlayerPrefsLogic.NextLevel, and
 * OnGUI draws a bold black localized loading label near the screen centre.
 */
using UnityEngine;
using I2.Loc;

public class LoadLevel : MonoBehaviour {

	private GUIStyle txtStyle;
	
	void Start () 
	{
		Application.LoadLevel(PlayerPrefsLogic.GetString(PlayerPrefsLogic.NextLevel));
		
		txtStyle=new GUIStyle();
		
		//set color
		txtStyle.normal.textColor=Color.black;
		
		//set font size
		txtStyle.fontSize=45;
		
		//set font style
		txtStyle.fontStyle=FontStyle.Bold;

	}
	 
	void OnGUI()
	{
		GUITemplate.RecalculateMatrix();
		
		GUI.Label(new Rect(PlayerPrefsLogic.OriginalWidth/2-125, PlayerPrefsLogic.OriginalHeight/2-15, 130, 20), ScriptLocalization.Get("Loading..."), txtStyle);
	}		

}
