/*
 * Shows the course-selection screen: a row of country buttons, then the chosen country's tracks,
 * where a track can be pressed only if its country is active and the track before it has a stored
 * reward of at least 2. The chosen country is kept in player prefs and rebuilt into CountryProp
 * whenever it changes, and printTrackList reads CountryProp for track names, scene and lock state.
 * Pressing an open track runs checkCar, which may raise a modal offering the country's own car; if
 * the check passes, the track name is saved under a per-country key and the country's scene loads.
 * Start must run before OnGUI so the styles and CountryProp exist.
 */
using System;
using I2.Loc;
using UnityEngine;
using PlayerPrefs = UnityEngine.PlayerPrefs;

public class SelectTrack : MonoBehaviour
{
	[ExecuteInEditMode]
	public GUISkin Skin; // don't set this under OnGui()
	private GUIStyle skinStyle;
	private object selectedTrack;
	
	/// <summary>
	/// Rebuilt from the stored country name on Start and on every country click; OnGUI reads its
	/// isActive, TrackList, CountryId and SceneName.
	/// </summary>
	private CountryProperties CountryProp;
	private GUIStyle[] countryStyles;
	private GUIStyle[] trackStyles;

	public Texture2D headLineTex;
	public Texture2D[] CountriesTex;
    public Texture2D[] TracksTex;
	public Texture2D winnerCupIcon;
	public Texture2D BlackTexture;

	private GUIStyle TempMessage;
	private GUIStyle modalStyle;
	private GUIStyle shortcutsStyle;
	/// <summary>
	/// Set by checkCar when a car change should be offered; cleared by either button in
	/// modalDialog.
	/// </summary>
	private bool showModal;

	public LoadCar loadCarScript;

	/// <summary>
	/// Holds the shown country name; the value "none" hides the track list, but Start replaces it
	/// with a country.
	/// </summary>
	private String subMenu = "none";
	public void Start()
	{
		String id = PlayerPrefsNames.SelectedCountry.ToString();
		String lastCountry = PlayerPrefsLogic.GetString(id);
		// Nothing stored yet, so the default country is saved, giving the lookups below and
		// checkCar a name to read.
		if (lastCountry == string.Empty) {
			lastCountry = Countries.Israel.ToString();
			PlayerPrefsLogic.SetString(id, lastCountry);
		}
		subMenu = lastCountry;
		CountryProp = new CountryProperties (PlayerPrefsLogic.GetString(id));
		if (Skin != null) {
			skinStyle = new GUIStyle(Skin.button);
			skinStyle.normal.textColor = Color.white;	
		}
		fillStyles ();
	}

	public void fillStyles()
	{
		// One style per country texture, with the same image in every state so the button keeps
		// its look on hover or press; the track styles follow the same pattern, and both build
		// from Skin, so Skin must be assigned before this runs.
		countryStyles = new GUIStyle[CountriesTex.Length];
		for (int i=0; i<CountriesTex.Length; i++) {
			countryStyles[i] = new GUIStyle(Skin.button);
			countryStyles[i].normal.background = CountriesTex[i];
			countryStyles[i].active.background = CountriesTex[i];
			countryStyles[i].hover.background = CountriesTex[i];
			countryStyles[i].focused.background = CountriesTex[i];
		}
		
		trackStyles = new GUIStyle[TracksTex.Length];
		for (int i=0; i<TracksTex.Length; i++) {
			trackStyles[i] = new GUIStyle(Skin.button);
			trackStyles[i].normal.background = TracksTex [i];
			trackStyles[i].hover.background = TracksTex [i];
			trackStyles[i].active.background = TracksTex [i];
			trackStyles[i].focused.background = TracksTex [i];
			// Pushes the track name 50 px down inside the picture.
			trackStyles[i].padding.top = 50;
			trackStyles[i].fontSize = 25;
		}

		shortcutsStyle = new GUIStyle(Skin.label);
		shortcutsStyle.fontSize = 18;
		shortcutsStyle.alignment = TextAnchor.UpperCenter;
		
		TempMessage = new GUIStyle(Skin.label);
		TempMessage.fontSize = 80;
		TempMessage.normal.textColor = Color.white;
	}
	
	public void OnGUI()
	{
        GUITemplate.RecalculateMatrix();
		GUI.skin = Skin; // if you don't do this your GUI will take on the default unity skin and you're game won't look so nice :)
		printCountryList();
		if(subMenu != "none")
		{
			printTrackList();
		}
		GUITemplate.PrintHeadLine(headLineTex, ScriptLocalization.Get("Courses"));
		GUITemplate.PrintNavButtons(doSave, doBack, ScriptLocalization.Get("Save"), ScriptLocalization.Get("Back"),false);
		// Drawn after the lists so the translucent band lies over them when the country is not yet
		// playable.
		if(!CountryProp.isActive)
		{
			printTemporaryMessage();
		}

		if (showModal)
		{
			// The 400x150 window is centred: with an OriginalWidth of 1280, x is 640 - 200 = 440.
			GUI.ModalWindow(0, new Rect(PlayerPrefsLogic.OriginalWidth/2-200,PlayerPrefsLogic.OriginalHeight/2-70,400,150), modalDialog, ScriptLocalization.Get("ChangeCarQuestion"));
		}

		// Resets the shared skin so GUI code that runs after this does not pick it up.
		GUI.skin = null;
	}
	
	void printTemporaryMessage()
	{
		// Half alpha turns the black texture into a translucent band; the colour is set back to
		// opaque white so the label and later controls are not faded.
		GUI.color = new Color(1,1,1,0.5f);
		GUI.DrawTexture(new Rect(0,PlayerPrefsLogic.OriginalHeight/2-185,PlayerPrefsLogic.OriginalWidth,320),BlackTexture);
		GUI.color = new Color(1,1,1,1);
		GUI.Label(new Rect(200,PlayerPrefsLogic.OriginalHeight/2-75,PlayerPrefsLogic.OriginalWidth,250), ScriptLocalization.Get("WillbeAvailableSoon"), TempMessage);
	}
	
	public void printCountryList()
	{
		GUILayout.BeginArea(new Rect(20, 20,PlayerPrefsLogic.OriginalWidth, 120f));
		GUILayout.BeginHorizontal();
		{
			// Casting the loop index to Countries assumes the enum values run 0, 1, 2 and so on;
			// the same index picks countryStyles and CountriesTex, so each needs at least as many
			// entries as the enum has values.
			for (int i=0; i<Enum.GetValues(typeof(Countries)).Length; i++) {
				Countries country = (Countries)i;
				if(GUILayout.Button(country.ToString(), countryStyles[i], GUILayout.Width(CountriesTex[i].width), GUILayout.Height(CountriesTex[i].height)))
				{
					subMenu = country.ToString();
					PlayerPrefsLogic.SetString(PlayerPrefsNames.SelectedCountry.ToString() , country.ToString());
					// Reread from prefs so CountryProp matches the name just saved.
					CountryProp = new CountryProperties (PlayerPrefsLogic.GetString(PlayerPrefsNames.SelectedCountry.ToString()));
				}
				GUILayout.Space(20);
			}
		}
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	public void printWinnerCups(int trackReward, Rect lastRect)
	{
		// lastRect is a copy of the track button's rect, so these edits stay local; cups sit at a
		// fixed y of 140 and each extra cup moves 10 px right, overlapping the 50 px icons.
		lastRect.width = 50;
		lastRect.height = 50;
		lastRect.y = 140;
		lastRect.x += 50;
		// Reward 3 or more shows three cups, 2 shows two, 1 shows one; printTrackList passes -1
		// for a reward of 0, which shows none.
		if(trackReward > 2)
		{
			GUI.Label(lastRect,winnerCupIcon);
			lastRect.x += 10;
			GUI.Label(lastRect,winnerCupIcon);
			lastRect.x += 10;
			GUI.Label(lastRect,winnerCupIcon);
		}else if (trackReward > 1)
		{
			GUI.Label(lastRect,winnerCupIcon);
			lastRect.x += 10;
			GUI.Label(lastRect,winnerCupIcon);
		}else if (trackReward > 0)
		{
			GUI.Label(lastRect,winnerCupIcon);
		}
	}

	public void printShortcuts(String trackName,String countryName, Rect lastRect)
	{
		int? scuts = PlayerPrefsLogic.GetInt(PlayerPrefsLogic.getShortcutsPPName(countryName, trackName));
		
		lastRect.width = 140;
		lastRect.height = 50;
		lastRect.y = 170;
		lastRect.x += 5;
		// Any stored count above zero shows the marker; no value, zero or less shows dashes.
		if(scuts != null && scuts > 0)
		{
			GUI.Label(lastRect, ScriptLocalization.Get("Shortcuts") +  " XXX", shortcutsStyle);
		}else
		{
			GUI.Label(lastRect, ScriptLocalization.Get("Shortcuts") + " ---" , shortcutsStyle);
		}
	}
	
	public void printTrackList()
	{
		GUILayout.BeginArea(new Rect(20, PlayerPrefsLogic.OriginalHeight/2-125, PlayerPrefsLogic.OriginalWidth, 250));
		GUILayout.BeginHorizontal ();
		// pastTrackReward starts at 100 so the first track is never locked by the reward rule;
		// rewards 3, 1, 2 leave tracks one and two open but lock track three, since 1 < 2.
		int trackReward = 0;
		int pastTrackReward = 100;
		for (int i=0; i < CountryProp.TrackList.Length; i++) {
			trackReward = PlayerPrefsLogic.GetInt(CountryProp.TrackList [i]+PlayerPrefsNames.Reward.ToString());
            // A missing reward reads as 0 and becomes -1; both are below 2, so the next track
            // stays locked either way.
            if (trackReward == 0)
            {
                trackReward = -1;
            }
			if(!CountryProp.isActive || pastTrackReward <2)
			{
				// Locked tracks are drawn as dark labels, not buttons, and get no cups or
				// shortcuts; the colour goes back to white afterwards.
				GUI.color = new Color(.1f,.1f,.1f);
				GUILayout.Label(CountryProp.TrackList[i],trackStyles[CountryProp.CountryId],GUILayout.Width(TracksTex[CountryProp.CountryId].width), GUILayout.Height(TracksTex[CountryProp.CountryId].height));
				GUI.color = new Color(1,1,1);
			}else
			{
				if (GUILayout.Button(CountryProp.TrackList[i],trackStyles[CountryProp.CountryId],GUILayout.Width(TracksTex[CountryProp.CountryId].width), GUILayout.Height(TracksTex[CountryProp.CountryId].height))) 
				{
					if(checkCar())
					{
						// The track is stored under the selected country name plus SelectedTrack
						// before the scene loads.
						PlayerPrefsLogic.SetString(PlayerPrefsLogic.GetString(PlayerPrefsNames.SelectedCountry.ToString()) + 
						                           PlayerPrefsNames.SelectedTrack.ToString(), CountryProp.TrackList[i]);
						PlayerPrefsLogic.Loading(CountryProp.SceneName);
					}
				}
				// Both helpers read GetLastRect, which is still the track button because
				// printWinnerCups draws with GUI.Label and adds no layout entry.
				printWinnerCups(trackReward, GUILayoutUtility.GetLastRect());
				printShortcuts(CountryProp.TrackList[i], subMenu, GUILayoutUtility.GetLastRect());
			}
			// Set from each track's own stored reward, locked or not, so a track's lock depends
			// only on the track just before it.
			pastTrackReward = trackReward;
			GUILayout.Space(40);
		}
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
	}

	public bool checkCar()
	{
		int? carId = PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car);
		CarProperties carProp = new CarProperties(carId);
		// Offers a car change when the stored car's home country differs from the selected one and
		// the country's last track has a stored reward below 2; returning false makes the caller
		// load nothing.
		if(PlayerPrefsLogic.GetString(PlayerPrefsNames.SelectedCountry.ToString())!= carProp.homeCountry && PlayerPrefsLogic.GetInt(CountryProp.TrackList[(CountryProp.TrackList.Length-1)]+PlayerPrefsNames.Reward.ToString()) < 2)
		{
			showModal = true;
			return false;
		}else
		{
			return true;
		}
	}

	public void modalDialog (int id)
	{
		if(GUI.Button(new Rect(80, 90, 110, 50),ScriptLocalization.Get("Yes")))
		{
			// Yes stores the car assigned to the selected country in place of the current one;
			// Enum.Parse throws if that name is not a CarList member.
			String carName = SponsorsAndPartsLogic.GetCarAssignedToCountry(PlayerPrefsLogic.GetString(PlayerPrefsNames.SelectedCountry.ToString()));
				
			CarList defaultCarByCountry = (CarList) Enum.Parse(typeof(CarList),carName);
			PlayerPrefsLogic.SetInt(PlayerPrefsLogic.Car, (int)defaultCarByCountry);
			loadCarScript.initialComponents(carName);
			showModal = false;
		}

		if(GUI.Button(new Rect(210, 90, 110, 50),ScriptLocalization.Get("No")))
		{
			showModal = false;
		}
	}
	
	public void doSave()
	{
		PlayerPrefsLogic.SetString(Countries.Israel.ToString(),string.Empty + selectedTrack);
		BackToMenu();
	}
	
	public void doBack()
	{
		BackToMenu();
	}
	
	public void BackToMenu()
	{
		// Save and Back both leave through this scene load.
		PlayerPrefsLogic.Loading("IntroMenu");
	}
}
