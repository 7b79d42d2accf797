/*
 * Draws a centred column of five immediate-mode buttons for a between-tracks menu. Only Restart
 * Level and Exit do anything: they load build indexes 1 and 0 in the frame they are clicked.
 * Start, OnGUI and Main are empty, so the buttons appear only when other code calls ShowGameMenu
 * during a GUI pass.
 */
using UnityEngine;
using System;

[Serializable]
public class BetweenTracksMenu : MonoBehaviour
{
	
	public Texture2D icon;
	public Texture2D background;
	public string stringToEdit = "Demo TExt";
	public Rect dragWindowRect = new Rect (100, 50, 300, 300);
	public int currentColor;
	public string textName="Demo text";
	public GUISkin guiSkin;

	// Use this for initialization
	public virtual void  Start (){

	}
	public virtual void  OnGUI (){
	
	}

	public virtual void ShowGameMenu(){
		// Each button is 120 wide at Screen.width/2 - 60, which centres it. The rows step 65
		// pixels apart, each 60 tall with a 5 pixel gap.
		if (GUI.Button(new Rect(Screen.width/2 - 60, 40, 120, 60), "Change Camera")){

		}
		if(GUI.Button(new Rect(Screen.width/2 - 60, 105, 120, 60), "Sound")){
		}
		if(GUI.Button(new Rect(Screen.width/2 - 60, 170, 120, 60), "Controls")){
		}
		if(GUI.Button(new Rect(Screen.width/2 - 60, 235, 120, 60), "Restart Level")) Application.LoadLevel(1);
		if(GUI.Button(new Rect(Screen.width/2 - 60, 300, 120, 60), "Exit")) Application.LoadLevel(0);
	}
	public virtual void  Main (){
	
	}
}
