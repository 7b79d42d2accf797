/*
 * Runs the car selection screen. Start reads the stored car index and builds its CarProperties.
 * Each OnGUI pass draws the headline, a collapsible description panel, prev/next arrows, Save/Back
 * buttons, both logos, the car name and the car's base spec. The arrows step the index within the
 * CarList range, ask LoadCarS to load the matching car and rebuild the properties. Save stores the
 * index and returns to the intro menu; Back returns without storing it.
 */
using UnityEngine;
using System;

public class SelectCarMenu : MonoBehaviour {
	
	[ExecuteInEditMode]
	public Texture2D[] TexArray;
	
	[HideInInspector]
	public GameObject car;

	public GUISkin Skin;
	public Texture2D nextTex;
	public Texture2D prevTex;	
	public Texture2D mainLogo;
	public Texture2D nameCarBg;
	public Texture2D SpecCarBg;
	public Texture2D HeadLineBG;
	public Texture2D blackPixel;

	private GUIStyle skinStyle;
	private GUIStyle labelText;
	private GUIStyle clearSkinStyle;
	private GUIStyle carNameStyle;
	private GUIStyle carPartsStyle;
	
	private CarProperties currentCarProp;
	private int currentCar;
	/// <summary>
	/// Must be assigned; the arrow buttons pass it every index they select.
	/// </summary>
	public LoadCar LoadCarS; 
	/// <summary>
	/// Toggled by the Read More button; it decides whether the description panel is expanded.
	/// </summary>
	private bool showTitle = false;
	private Rect titleZone;
	
	public void Start () 
	{
		car=GameObject.FindGameObjectWithTag(Tags.Car.ToString()).gameObject as GameObject;
		currentCar = PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car);
		CarList t_currentCar = (CarList) currentCar;
		currentCarProp = new CarProperties(t_currentCar.ToString());
		setStyles();
	}
	
	private void setStyles()
	{	
		// With no Skin assigned, every style stays null and the controls fall back to default
		// styling.
		if(Skin != null)
		{
			skinStyle = new GUIStyle(Skin.button);
			skinStyle.normal.textColor = Color.black;
			clearSkinStyle =new GUIStyle(Skin.button);
			clearSkinStyle.normal.background = null;
			clearSkinStyle.hover.background = null;
			clearSkinStyle.active.background = null;
			clearSkinStyle.focused.background = null;
			carNameStyle =  new GUIStyle(Skin.label);
			carNameStyle.normal.textColor = Color.black;
			carNameStyle.fontSize = 35;
			carNameStyle.alignment = TextAnchor.MiddleCenter;
			carPartsStyle =  new GUIStyle(Skin.label);
			carPartsStyle.normal.textColor = Color.black;
			carPartsStyle.fontSize = 35;
			carPartsStyle.alignment = TextAnchor.MiddleLeft;
			carPartsStyle.margin.left = 20;

			labelText = new GUIStyle(Skin.label);
			labelText.fontSize = 22;
			labelText.normal.textColor = Color.white;
			labelText.fontStyle = FontStyle.Normal;

		}
	}
	
	public void BackToMenu()
	{
		PlayerPrefsLogic.Loading("IntroMenu");
	}
	
	public void OnGUI()
	{
		GUITemplate.RecalculateMatrix();
		GUI.skin = Skin;
		GUITemplate.PrintHeadLine(HeadLineBG,I2.Loc.ScriptLocalization.Get("Cars"));
		ShowTitle();
	
		printPrevNextButtons();
		// The last argument is the current car's isActive flag, so it follows whichever car the
		// arrows select.
		GUITemplate.PrintNavButtons(new Action(doSavef), new Action(doBackf), I2.Loc.ScriptLocalization.Get("Save"), I2.Loc.ScriptLocalization.Get("Back"),currentCarProp.isActive);
		printMainLogo();
		printCarName();	
		CarSpec.PrintCarSpec(SpecCarBg,currentCarProp.Parts);
		GUI.skin = null;
	}

	public void ShowTitle()
	{
		// Rebuilt on every pass because the collapsed branch below shrinks its height.
		titleZone = new Rect(PlayerPrefsLogic.OriginalWidth/2-50, 190,540,300);

		if(GUI.Button(new Rect(PlayerPrefsLogic.OriginalWidth-148,190,128,32),"Read More",labelText))
		{
			showTitle = !showTitle;
		}

		if(showTitle)
		{
			// An alpha of 0.7 turns the black pixel into a translucent backdrop; resetting
			// GUI.color to white keeps later controls untinted.
			GUI.color = new Color(1,1,1,.7f);
			GUI.DrawTexture (titleZone, blackPixel, ScaleMode.StretchToFill, true);
			GUI.color = Color.white;
		}
		else
		{
			// When collapsed, only a 32-unit strip is kept, so only the first line of the title
			// fits.
			titleZone.height = 32;
			GUI.color = new Color(1,1,1,.7f);
			GUI.DrawTexture (titleZone, blackPixel, ScaleMode.StretchToFill, true);
			GUI.color = Color.white;
		}
		GUI.Label(titleZone, currentCarProp.Title,labelText);
	}

	public void doSavef()
	{
		// Stores the index reached with the arrows; Back writes nothing.
		PlayerPrefsLogic.SetInt(PlayerPrefsLogic.Car,currentCar);
		BackToMenu();
	}
	public void doBackf()
	{
		BackToMenu();
	}
	
	
	public void printMainLogo()
	{
		GUI.DrawTexture(new Rect(PlayerPrefsLogic.OriginalWidth/2 - 140,20,mainLogo.width,mainLogo.height), mainLogo);
		// The car's own logo is drawn over the main logo, shifted by 10 horizontally and 30
		// vertically.
		GUI.DrawTexture(new Rect(PlayerPrefsLogic.OriginalWidth/2 - 130,50,currentCarProp.Logo.width,currentCarProp.Logo.height), currentCarProp.Logo);
	}
	
	
	public void printCarName()
	{
		
		GUI.DrawTexture(new Rect(PlayerPrefsLogic.OriginalWidth/2 - 151, PlayerPrefsLogic.OriginalHeight - 200, 303, 95),nameCarBg);
		GUI.Label(new Rect(PlayerPrefsLogic.OriginalWidth/2 - 256, PlayerPrefsLogic.OriginalHeight - 175,503, 50), currentCarProp.Name, carNameStyle);
		
	}

	
	public void printPrevNextButtons()
	{		
		CarList t_currentCar = default(CarList);
		if(GUI.Button(new Rect(20, 130,128,64), prevTex, clearSkinStyle)){

			// At index 0 the index stays 0, but the car is still reloaded and its properties
			// rebuilt.
			if(currentCar>0)currentCar--;
			LoadCarS.initialComponents(currentCar);
			t_currentCar = (CarList) currentCar;
			currentCarProp = new CarProperties(t_currentCar.ToString());
		}
		
		
		if(GUI.Button(new Rect(PlayerPrefsLogic.OriginalWidth-148, 130,128,64), nextTex, clearSkinStyle)){
			// Clamps to the last CarList member. With three members, Next at index 2 keeps the
			// index at 2 and still reloads the car.
			if(currentCar<System.Enum.GetNames(typeof(CarList)).Length-1)currentCar++;

			LoadCarS.initialComponents(currentCar);

			t_currentCar = (CarList) currentCar;
			currentCarProp = new CarProperties(t_currentCar.ToString());
		}


		
	}
	
}
