/*
 * Draws the main menu with Unity's immediate-mode GUI, which runs OnGUI one or more times per
 * frame, so every button, label and panel is redrawn and checked for clicks on each pass. Start
 * reads the saved settings from PlayerPrefsLogic and builds the button and label styles from
 * guiSkin, and OnGUI needs those styles. Each menu button either loads another scene through
 * PlayerPrefsLogic.Loading or sets one of two flags that opens the profile or controls panel over
 * the menu. Those panels change in-memory copies of the settings and write them back only when
 * Save is pressed.
 */
using UnityEngine;
using I2.Loc;

public class MainMenuGUI : MonoBehaviour {
	[ExecuteInEditMode]
	public Texture2D icon;
	public Texture2D LongMenuBG;
	public Texture2D ShortMenuBG;
	public Texture2D MainSponsor;
	public Texture2D SponsorSet1;
	public Texture2D SponsorSet2;
	public int resize = 3;
	bool loading;

	public GUISkin guiSkin;
	public GUIStyle guiShortBgStyle;
	public GUIStyle guiLongBgStyle;
	public GUIStyle guiLongBgLeftStyle;
	public Texture Flag1;
	public Texture2D HeadLineBG;
	public Texture2D ProfileBG;
	public Texture2D JoystickTitle;

	GUIStyle headlineStyle;
	GUIStyle buttonActive;
	GUIStyle PlayerName;
	private string driverName = "Def1";

	private bool showProfile = false;
	private bool showGoogleGS = false;
	private string currentControl;
	private bool showControls;
	private float acceleratorSens;
	private int isGhost;

	public string DriverName {
		get { return driverName; }
		set { driverName = value; }
	}

	private string googlePlayServicesDebug = string.Empty;

	/// <summary>
	/// Has to run before the first OnGUI, because every style used there is built here. The saved
	/// driver name, sensitivity, control scheme and ghost flag become the working copies that the
	/// panels edit.
	/// </summary>
	public void Start () {
		DriverName = PlayerPrefsLogic.GetString (PlayerPrefsLogic.DriverName);
		acceleratorSens = PlayerPrefsLogic.GetFloat(PlayerPrefsLogic.AcceleratorSensitivity);
		LocalizationManager.CurrentLanguage = PlayerPrefsLogic.GetString(PlayerPrefsLogic.Language);
		// CurrentLevel is seeded only when the key is missing, so a saved level survives, while
		// NextLevel is reset to level2 on every start.
		if (PlayerPrefsLogic.HasKey (PlayerPrefsLogic.CurrentLevel) == false)
			PlayerPrefsLogic.SetString(PlayerPrefsLogic.CurrentLevel, Scenes.level1.ToString());

		PlayerPrefsLogic.SetString (PlayerPrefsLogic.NextLevel, Scenes.level2.ToString ());
		currentControl = PlayerPrefsLogic.GetString (PlayerPrefsLogic.PlayerControl);
		isGhost = PlayerPrefsLogic.GetInt (PlayerPrefsLogic.isGhost);

		guiShortBgStyle = new GUIStyle (guiSkin.button);
		guiShortBgStyle.normal.background = ShortMenuBG;
		guiShortBgStyle.hover.background = ShortMenuBG;
		guiShortBgStyle.margin.left = 60;
		guiShortBgStyle.padding.left = 25;
		// guiLongBgLeftStyle is created here, ahead of guiLongBgStyle, so the chained assignments
		// below give both styles the LongMenuBG background.
		guiLongBgLeftStyle = new GUIStyle (guiSkin.button);

		guiLongBgStyle = new GUIStyle (guiSkin.button);
		guiLongBgStyle.normal.background = guiLongBgLeftStyle.normal.background = LongMenuBG;
		guiLongBgStyle.hover.background = guiLongBgLeftStyle.hover.background = LongMenuBG;
		// The left margins of the three button styles (60, 40 and 20) shift each style's buttons
		// sideways by a different amount.
		guiLongBgStyle.margin.left = 40;
		guiLongBgStyle.padding.left = 35;

		guiLongBgLeftStyle.margin.left = 20;
		guiLongBgLeftStyle.padding.left = 60;

		headlineStyle = new GUIStyle (guiSkin.label);
		headlineStyle.normal.background = null;

		buttonActive = new GUIStyle (guiSkin.button);
		// This text colour marks the selected option in both panels: the selected control scheme
		// and the current language.
		buttonActive.normal.textColor = new Color (0xc1 / 255f, 0x00, 0x00, 0xff / 255f);

		PlayerName = new GUIStyle (guiSkin.label);
		PlayerName.normal.textColor = Color.white;
	}

	/// <summary>
	/// Centres the main sponsor horizontally at 1.2 times its size, 20 px from the top. For
	/// example, a 500 px wide texture is drawn 600 px wide, starting at OriginalWidth/2 - 300.
	/// </summary>
	public void drawMainSponsor() {
		GUI.DrawTexture (new Rect(PlayerPrefsLogic.OriginalWidth / 2f - MainSponsor.width * 1.2f / 2, 20, MainSponsor.width * 1.2f, MainSponsor.height * 1.2f), MainSponsor);
	}

	/// <summary>
	/// Both sponsor sets sit 20 px above the bottom edge, and the second starts 20 px right of the
	/// first. For example, if SponsorSet1 is 200 px wide, the second set starts at x = 240.
	/// </summary>
	public void drawSponsors() {
		GUI.DrawTexture (new Rect(20, PlayerPrefsLogic.OriginalHeight - SponsorSet1.height - 20, SponsorSet1.width, SponsorSet1.height), SponsorSet1);
		GUI.DrawTexture (new Rect(SponsorSet1.width + 40, PlayerPrefsLogic.OriginalHeight - SponsorSet2.height - 20, SponsorSet2.width, SponsorSet2.height), SponsorSet2);
	}

	/// <summary>
	/// Both flags are cleared before one is set, so at most one panel is open; both panels draw
	/// over the same rectangle.
	/// </summary>
	public void closeAllEditWindows() {
		showControls = false;
		showProfile = false;
	}

	public void OnGUI() {
		GUITemplate.RecalculateMatrix ();
		GUI.skin = guiSkin;
		GUITemplate.PrintHeadLine (HeadLineBG, ScriptLocalization.Get ("MainMenu"));

		drawMainSponsor ();
		drawSponsors ();

		// Buttons stack top to bottom inside this fixed area, in the order they are declared.
		GUILayout.BeginArea (new Rect (900, 90, 550, 450));
		GUILayout.Space (10);

		if (GUILayout.Button(ScriptLocalization.Get("Start"), guiLongBgStyle, GUILayout.Width(LongMenuBG.width), GUILayout.Height(LongMenuBG.height))) {
			PlayerPrefsLogic.Loading("SelectTrack");
		}

		if (GUILayout.Button(ScriptLocalization.Get("Profile"), guiShortBgStyle, GUILayout.Width(ShortMenuBG.width), GUILayout.Height(ShortMenuBG.height))) {
			closeAllEditWindows();
			showProfile = true;
		}

		if (GUILayout.Button(ScriptLocalization.Get("Controls"), guiLongBgLeftStyle, GUILayout.Width(LongMenuBG.width), GUILayout.Height(LongMenuBG.height))) {
			closeAllEditWindows();
			showControls = true;
		}

		if (GUILayout.Button(ScriptLocalization.Get("Sponsors"), guiLongBgStyle, GUILayout.Width(LongMenuBG.width), GUILayout.Height(LongMenuBG.height))) {
			loading = true;
			PlayerPrefsLogic.Loading(Scenes.Sponsors.ToString());
		}

		if (GUILayout.Button(ScriptLocalization.Get("SelectCar"), guiLongBgStyle, GUILayout.Width(LongMenuBG.width), GUILayout.Height(LongMenuBG.height))) {
			loading = true;
			PlayerPrefsLogic.Loading(Scenes.CarSelection.ToString());
		}

		if (GUILayout.Button(ScriptLocalization.Get("CarSettings"), guiLongBgLeftStyle, GUILayout.Width(LongMenuBG.width), GUILayout.Height(LongMenuBG.height))) {
			loading = true;
			PlayerPrefsLogic.Loading(Scenes.CarSetting.ToString());
		}

		if (GUILayout.Button(ScriptLocalization.Get("Quit"), guiShortBgStyle, GUILayout.Width(ShortMenuBG.width), GUILayout.Height(ShortMenuBG.height))) {
			if (AndroidAdMobController.HasInstance)
				DestroyImmediate(AndroidAdMobController.instance);
			
			Application.Quit();
		}

		GUILayout.EndArea ();

		// Reads the name from the saved prefs rather than from DriverName, so a name typed in the
		// profile panel appears here only after Save.
		GUI.Label (new Rect (170, 175, 600, 60), ScriptLocalization.Get("Player") + ": " + PlayerPrefsLogic.GetString(PlayerPrefsLogic.DriverName), PlayerName);
		// Resets to Unity's default skin, so each panel sets guiSkin again before it draws.
		GUI.skin = null;

		// The panels are drawn after the menu, so they appear on top of it.
		if (showProfile == true)
			ProfileForm ();

		if (showControls == true)
			ShowControls ();
	}

	public void ShowControls() {
		// Draws one button per PlayerControls member. The selected one is drawn with buttonActive,
		// and its click result is ignored.
		string[] controls = System.Enum.GetNames (typeof(PlayerControls));
		GUI.skin = guiSkin;
		GUI.DrawTexture (new Rect (201, 235, 600, 280), ProfileBG);

		GUILayout.BeginArea (new Rect (241, 275, 550, 380));

		for (int i = 0; i < controls.Length; i++) {
			if (currentControl != controls[i]) {
				if (GUILayout.Button (ScriptLocalization.Get (controls [i]), GUILayout.Width (270))) {
					currentControl = controls [i];
				}
			} else {
				GUILayout.BeginHorizontal ();

				GUILayout.Button (ScriptLocalization.Get (controls [i]), buttonActive, GUILayout.Width (270));
				// The slider and the joystick image use fixed rectangles relative to the area, not
				// layout positions. The slider keeps the sensitivity between 1 and 10.
				if (controls [i] == PlayerControls.Accelerometer.ToString())
					acceleratorSens = GUI.HorizontalSlider(new Rect(280, 110, 280, 50), acceleratorSens, 1, 10);

				if (controls [i] == PlayerControls.Joystick.ToString())
					GUI.DrawTexture(new Rect(270, 10, 280, 180), JoystickTitle);

				GUILayout.EndHorizontal ();
			}
		}

		// Negative space pulls the Save and Close row 40 px up, toward the last control entry.
		GUILayout.Space (-40);
		GUILayout.BeginHorizontal ();
		GUILayout.Space (250);
		if (GUILayout.Button (ScriptLocalization.Get ("Save"))) {
			PlayerPrefsLogic.SetString (PlayerPrefsLogic.PlayerControl, currentControl);
			PlayerPrefsLogic.SetFloat (PlayerPrefsLogic.AcceleratorSensitivity, acceleratorSens);
			showControls = false;
		}
		if (GUILayout.Button (ScriptLocalization.Get ("Close"))) {
			// Close reloads both values from the prefs, so unsaved choices are discarded and the
			// panel reopens showing the stored settings.
			currentControl = PlayerPrefsLogic.GetString (PlayerPrefsLogic.PlayerControl);
			acceleratorSens = PlayerPrefsLogic.GetFloat (PlayerPrefsLogic.AcceleratorSensitivity);
			showControls = false;
		}
		GUILayout.EndHorizontal ();
		GUILayout.EndArea ();
	}

	public void ProfileForm() {
		GUI.skin = guiSkin;
		GUI.DrawTexture (new Rect (201, 235, 600, 280), ProfileBG);

		GUILayout.BeginArea (new Rect (241, 275, 500, 380));

		GUILayout.Label (ScriptLocalization.Get("DriverName") + ":");
		// Typed text goes straight into DriverName and is stored only by Save.
		DriverName = GUILayout.TextField(DriverName);

		GUILayout.BeginHorizontal ();
		GUILayout.Label (ScriptLocalization.Get("Language") + ":");
		GUILayout.Space (35);
		// Picking a language switches LocalizationManager at once, so the labels change before
		// Save; only Save stores the language for the next Start.
		if (GUILayout.Button(ScriptLocalization.Get("En"), LocalizationManager.CurrentLanguage == "English (United States)" ? buttonActive : guiSkin.button))
			LocalizationManager.CurrentLanguage = "English (United States)";
		GUILayout.Space (25);

		if (GUILayout.Button(ScriptLocalization.Get("Cz"), LocalizationManager.CurrentLanguage == "Czech" ? buttonActive : guiSkin.button))
			LocalizationManager.CurrentLanguage = "Czech";
		GUILayout.EndHorizontal ();

		GUILayout.BeginHorizontal ();
		// isGhost is stored as 0 or 1 for the prefs. Any nonzero loaded value shows as checked and
		// is written back as 1.
		isGhost = GUILayout.Toggle (isGhost == 0 ? false : true, "GHOST") == true ? 1 : 0;
		GUILayout.Space (100);
		if (GUILayout.Button(ScriptLocalization.Get("Save")))
		{
			PlayerPrefsLogic.SetString (PlayerPrefsLogic.DriverName, DriverName);
			PlayerPrefsLogic.SetInt (PlayerPrefsLogic.isGhost, isGhost);
			PlayerPrefsLogic.SetString (PlayerPrefsLogic.Language, LocalizationManager.CurrentLanguage);
			showProfile = false;
		}
		// Close only hides the panel, leaving the edited name and language in memory without
		// saving them.
		if (GUILayout.Button(ScriptLocalization.Get("Close"))) {
			showProfile = false;
		}
		GUILayout.EndHorizontal ();

		GUILayout.EndArea ();
		GUI.skin = null;
	}
}
