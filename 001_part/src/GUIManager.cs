/*
 * Runs a race's HUD and its pause and end-of-track menus with Unity's immediate-mode GUI. Start
 * collects references from tagged objects, loads the saved score lines and target times for this
 * track, and calls ContinueInGame to show the HUD. Each OnGUI pass draws the timer, cup rating,
 * progress bar, reset and pause buttons until a menu flag is raised. EndTrackTrigger adds the
 * finished run to scores and raises ShowEndTrackMenu. From then on every pass ranks the scores,
 * draws the table and writes scores, points and the best cup count back through PlayerPrefsLogic.
 * printWinnerCups sets trackReward, which printSponsorPoints and EndTrackRewardLogic read.
 */
using UnityEngine;
using System;

[Serializable]
[ExecuteInEditMode]
public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Each entry is a tab-joined line of driver, team and time, loaded from and saved to the same
	/// prefs key.
	/// </summary>
	public UnityScript.Lang.Array scores = new UnityScript.Lang.Array();
	public string[] SortedScores;
	/// <summary>
	/// Ranked times, parallel to SortedScores. float.MaxValue marks an empty slot, so any parsed
	/// time beats it.
	/// </summary>
	public float[] cacheSortedScores;
	public StopWatch currentTime;
	public bool ShowEndTrackMenu;
	public Texture2D MenuIcon;
	public GUISkin guiSkin;
	public GUISkin EndTrackGuiSkin;
	public GUISkin PauseMenuGuiSkin;
	private GUIStyle pauseMenuStyle;
	public Texture2D TimeIcon;
	public Texture2D RewardBGIcon;
	public Texture2D winnerCupIcon;
	public Texture2D IronPlateBG;
	private Tachometer tachometer;//ref
	public string[] fields;//parsed pref string
	/// <summary>
	/// OnGUI reads these flags, HideAllGui clears them and ContinueInGame sets them again.
	/// </summary>
	public bool showPauseMenu, showInfoPanels = true, showPauseMenuButton=true, showProgressBar=true;//ref
	public GameObject TouchControlls;
	public Texture2D ResetCarIcon;
	private CarCamera2 MainCamera;//link cameras
	private GameObject PlayerCar;
	public ProgressBar1 progressBar;
	public PositionOnTrack positionOnTrack;
	/// <summary>
	/// Per-sponsor weights indexed by Sponsors enum value, read from LoadPoints.
	/// </summary>
	private int[] sponsorPoints;
	private int[] trackPoints;
	private int sumPoints;
	/// <summary>
	/// Stored point total at Start plus shortcut bonuses. sumPoints is rebuilt from it on every
	/// end-menu pass.
	/// </summary>
	private int sumPointsOld;
	/// <summary>
	/// 1-based rank of the last line sortScores placed.
	/// </summary>
	private int position;
	private FadeInOut fadeInOut;
	private string currentControl=string.Empty;
	private CountryProperties countryProperties;
	private int[] trackTimes;
	private float playerTime;
	/// <summary>
	/// Cups earned so far this run, 0 to 3, set by printWinnerCups. lastTrackReward is the stored
	/// best.
	/// </summary>
	private int trackReward;
	private int lastTrackReward;
	private string successTime;
	private GUIStyle rewardStyle;
	private string trackName;
	/// <summary>
	/// Fade-in alpha for the end menu, starting at 0.
	/// </summary>
	private float endTrackMenuAlpha;
	public Texture2D CountryIcon;
	public Texture2D EndtrackMenuBG;

	public virtual void  Start (){
		PlayerCar = GameObject.FindGameObjectWithTag (Tags.Player.ToString ());
		MainCamera = (CarCamera2)GameObject.FindGameObjectWithTag (Tags.MainCamera.ToString ()).GetComponent ("CarCamera2");
		positionOnTrack = (PositionOnTrack)GameObject.FindGameObjectWithTag (Tags.Player.ToString ()).GetComponent ("PositionOnTrack");
		progressBar = (ProgressBar1)GetComponent ("ProgressBar1");
		// The key combines the scene name with a country prefs string, so each track and country
		// keeps its own list.
		scores = (UnityScript.Lang.Array)(Array)PlayerPrefsLogic.GetXString (buildScoresSavedName ());
		// Stores the fixed scene names TrackSelection and GlacierTrack, whatever scene is loaded.
		PlayerPrefsLogic.SetString (PlayerPrefsLogic.NextLevel, Scenes.TrackSelection.ToString());
		PlayerPrefsLogic.SetString (PlayerPrefsLogic.CurrentLevel, Scenes.GlacierTrack.ToString ());
		// LoadPoints reads PlayerCar's texture, so the car lookup above must come first.
		sponsorPoints = LoadPoints();
		sumPointsOld = PlayerPrefsLogic.GetInt (PlayerPrefsLogic.PlayerPoints);
		// One slot more than the stored scores, so the run just finished still has a place.
		cacheSortedScores = new float[(scores.length+1)];
		fillCacheSortedScores ();
		TouchControlls.SetActive(true);
		tachometer = (Tachometer)GetComponent ("Tachometer");
		tachometer.enabled = true;
		// Undoes the zero time scale and paused audio that the pause menu sets.
		Time.timeScale = 1;
		AudioListener.pause = false;
		// Same length as cacheSortedScores, so a rank index addresses both arrays.
		SortedScores = new string[cacheSortedScores.Length];
		fadeInOut = (FadeInOut)GetComponent ("FadeInOut");
		currentControl = PlayerPrefsLogic.GetString (PlayerPrefsLogic.PlayerControl);
		countryProperties = new CountryProperties (PlayerPrefsLogic.GetCountryName ());
		trackName = PlayerPrefsLogic.GetTrackName ();
		// countryProperties and trackName must both be set first, since the lookup indexes one by
		// the other.
		trackTimes = getTrackTimes ();
		lastTrackReward = PlayerPrefsLogic.GetInt (PlayerPrefsLogic.GetRewardName ());
		trackPoints = countryProperties.TrackPoints;	
		rewardStyle = new GUIStyle (guiSkin.label);
		rewardStyle.fontSize = 30;
		// Copying the skin style lets the margin and padding changes below leave the shared skin
		// untouched.
		pauseMenuStyle = new GUIStyle (PauseMenuGuiSkin.button);
		pauseMenuStyle.margin.top = 40;
		pauseMenuStyle.padding.right = pauseMenuStyle.padding.left = 0;
		// Also assigns tachometer and touch-control state, so it has to run after tachometer is
		// found.
		ContinueInGame ();
	}
	public virtual void fillCacheSortedScores ()
	{
		// Refilling with MaxValue empties every slot, which also re-enables the guard in
		// sortScores.
		for (int i=0; i<cacheSortedScores.Length; i++)
						cacheSortedScores [i] = float.MaxValue;
	}
	public virtual int[] getTrackTimes ()
	{
		return countryProperties.TrackTimes [trackName];
	}
	//EndTrackTrigger
	public virtual void EndTrackTrigger (StopWatch stopWatch)
	{
		//---- END TRACK LOGIC HERE
		playerTime = StopWatch.currentTime;
		// The time has two decimals, so 83.456 is saved as "83.46".
		scores.Add (PlayerPrefsLogic.GetString (PlayerPrefsLogic.DriverName) + "\t" + PlayerPrefsLogic.GetString (PlayerPrefsLogic.DriverTeam) + "\t"+playerTime.ToString("f2"));	
		// The end menu replaces the HUD from the next OnGUI pass.
		ShowEndTrackMenu = true;
	}
	// Message from CountAndShowShortcuts, which has paid the shortcut bonus into PlayerPoints: it
	// joins the points the end menu writes back.
	public virtual void showShortcuts (int points)
	{
		sumPointsOld += points;
	}
	
	public virtual void  OnGUI (){
		GUITemplate.RecalculateMatrix();
		GUI.depth = PlayerPrefsLogic.GuiFadeDepth;
		GUI.skin = guiSkin;
		useGUILayout = false; //skip all GUILayout calls and go straight to OnGUI() function class (only for speed)
		// Both menu branches call HideAllGui first, so the HUD checks further down are already
		// false in the same pass.
		if (ShowEndTrackMenu) {
			useGUILayout = true;
			HideAllGui ();
			EndTrackMenu ();
		}
		if (showPauseMenu) {
			useGUILayout = true;
			HideAllGui ();
			ShowPauseMenu ();
		}
		//Draw infomation boxes
		if (showInfoPanels)
			ShowInfoPanels ();
		//Reset Car and Pause Button
		if (showPauseMenuButton)
			ShowResetAndPauseMenuIcon ();
		// Resetting the skin keeps other OnGUI scripts from inheriting it.
		GUI.skin = null;
	}
	public virtual void resetCar ()
	{
		GUI.skin = guiSkin;
		// Several inputs, keyboard r/o included, trigger a reset. A key resets the car in the frame
		// it is pressed, not while it is held.
		if (Input.GetButtonDown ("Reset")||Input.GetAxis("CarRecovery")!=0 || Input.GetKeyDown("r") || Input.GetKeyDown("o") || GUI.Button (new Rect (150, 7, 93, 55), ResetCarIcon)){
			positionOnTrack.ResetCar ();
		}
		GUI.skin = null;
	}
	void ShowResetAndPauseMenuIcon ()
	{
		resetCar ();
		GUI.skin = guiSkin;
		// Pausing freezes time and audio. ContinueInGame restores both.
		if (GUI.Button (new Rect (0, 10, 130, 50), MenuIcon) || Input.GetAxis("ShowMenu")!=0) {
			showPauseMenu = true;
			Time.timeScale = 0;
			AudioListener.pause = true;
		}

		GUI.skin = null;
	}

	void sortScores ()
	{
		// Ranks only while slot 0 is still empty. Once a score is placed, later end-menu passes
		// keep the first ranking and skip the loop.
		if(cacheSortedScores[0]==float.MaxValue)
		for (int i = 0; i < scores.length; i++) {
			// Splits on the first character of the literal, and fields[2] must hold the time for
			// the line to be ranked.
			fields = scores [i].ToString ().Split (@"	" [0]);
			if (fields.Length >= 3) {
				float tmpTime = 0.0f;
				// A time that fails to parse stays 0 and therefore ranks first.
				float.TryParse (fields [2], out tmpTime);
				// Inserts into the first slot that still holds a larger time, moving the times
				// below it down within the top four. A time that beats none of the top four only
				// shows in slot 5 when it is the last score, the current run.
				if (cacheSortedScores [0] > tmpTime) {
					moveScoresDown (0);
					cacheSortedScores [0] = tmpTime;
					SortedScores [0] = scores [i].ToString ();
					position = 1; continue;
				} else if (cacheSortedScores [1] > tmpTime) {
					moveScoresDown (1);
					cacheSortedScores [1] = tmpTime;
					SortedScores [1] = scores [i].ToString ();
					position = 2;continue;
				} else if (cacheSortedScores [2] > tmpTime) {
					moveScoresDown (2);
					cacheSortedScores [2] = tmpTime;
					SortedScores [2] = scores [i].ToString ();
					position = 3;continue;
				} else if (cacheSortedScores [3] > tmpTime) {
					cacheSortedScores [3] = tmpTime;
					SortedScores [3] = scores [i].ToString ();
					position = 4;continue;
				} else if (scores.length - 1 == i) {
					cacheSortedScores [4] = tmpTime;
					SortedScores [4] = scores [i].ToString ();
					position = 5;continue;
				}
			}
		}	
	}
	// Moves the times from slot down one place, within the top four and the array's end.
	void moveScoresDown (int slot)
	{
		// For slot 1 in a five-slot array, j runs 3 then 2, so the old slot 3 value is dropped.
		// Math.Min keeps j inside shorter arrays.
		for (int j = Math.Min (3, cacheSortedScores.Length - 1); j > slot; j--) {
			cacheSortedScores [j] = cacheSortedScores [j - 1];
			SortedScores [j] = SortedScores [j - 1];
		}
	}
	//HIDE ALL GUI FOR END GAME
	void HideAllGui (){
		// Unity's bool test on an object is false when the object is missing or destroyed.
		if (tachometer)
			tachometer.enabled = false;
		if (TouchControlls)
			TouchControlls.SetActive (false);
		if (showInfoPanels)	showInfoPanels = false;
		if (showPauseMenuButton)	showPauseMenuButton = false;
		if (showProgressBar)		showProgressBar = false;
	}
	void printScores ()
	{
		float scoresTableWidth=PlayerPrefsLogic.OriginalWidth*0.6f;
		// The table is 60% of the reference width, split into 35/15/35% columns.
		float columnDriverWidth = scoresTableWidth * 0.35f, columnNationWidth=scoresTableWidth*0.15f, columnTimeWidth=scoresTableWidth*0.35f ;
		GUIStyle style=null;
		GUI.depth = -PlayerPrefsLogic.GuiFadeDepth;
		GUI.BeginGroup (new Rect (PlayerPrefsLogic.OriginalWidth / 2-250, 150, 550, 550)); 																												
		// Null entries are empty slots and are skipped.
		for (int i = 0; i < SortedScores.Length; i++)
			if (SortedScores [i] != null) {
				fields = SortedScores [i].Split (@"	" [0]);
				if (fields.Length >= 3) {
					float time = 0.0f;
					float.TryParse (fields [2], out time);
					// Highlights the last rank sortScores recorded, the current run's.
					if(position==(i+1))
						style=EndTrackGuiSkin.GetStyle("PlayerRow");
						else
						style=EndTrackGuiSkin.GetStyle("Label");
					GUILayout.BeginHorizontal ();

					GUILayout.Label ((i + 1).ToString()+". "+fields [0],style,GUILayout.Width(columnDriverWidth));
					GUILayout.Label (fields [1],style,GUILayout.Width(columnNationWidth));
					GUILayout.Label (GameLogic.getTimeFloatToString (time),style,GUILayout.Width(columnTimeWidth));
					GUILayout.EndHorizontal ();
				}
			}
		GUI.EndGroup ();
	}

	public virtual void EndTrackMenu ()
	{
		GUI.skin = EndTrackGuiSkin;
		showInfoPanels = false;
		showPauseMenuButton = false;
		showProgressBar = false;
		// GUI.color alpha applies to everything drawn after it in this pass.
		float guiAlpha=endTrackMenuAlpha;
		Color col=GUI.color;col.a=guiAlpha;GUI.color=col;
		// printTrackInfo runs printSponsorPoints, which fills sumPoints before EndTrackRewardLogic
		// saves it.
		printTrackInfo ();
		sortScores ();
		printScores ();
		EndTrackRewardLogic ();
		printEndMenuButtons ();
		// Grows by 0.03 per GUI call, so starting from 0 it passes 1 after 34 calls and stops.
		if(endTrackMenuAlpha<=1)
			endTrackMenuAlpha+=0.03f;
	}

	public virtual void EndTrackRewardLogic ()
	{
		// Runs on every end-menu pass and saves the list including the new run.
		PlayerPrefsLogic.SetXString (buildScoresSavedName (), scores.ToBuiltin (typeof(string)) as string[]);
		PlayerPrefsLogic.SetInt (PlayerPrefsLogic.PlayerPoints, sumPoints);					
		// Keeps the higher cup count. With a stored 2 and this run's 1, it saves 2.
		if (lastTrackReward > trackReward) {
			trackReward=lastTrackReward;
		}
		PlayerPrefsLogic.SetInt (PlayerPrefsLogic.GetRewardName (), trackReward);
	}

	public virtual void printEndMenuButtons ()
	{
		GUILayout.BeginArea (new Rect (PlayerPrefsLogic.OriginalWidth / 3-200, 420, PlayerPrefsLogic.OriginalWidth, 60));
		GUILayout.BeginHorizontal ();
		// Every button takes TimeIcon's width and height. Retry reloads the current scene by name.
		if (GUILayout.Button (I2.Loc.ScriptLocalization.Get("Retry"), GUILayout.Width (TimeIcon.width), GUILayout.Height (TimeIcon.height)))
			PlayerPrefsLogic.Loading (Application.loadedLevelName);
		if (GUILayout.Button (I2.Loc.ScriptLocalization.Get("Continue"),GUILayout.Width (TimeIcon.width), GUILayout.Height (TimeIcon.height)))
			PlayerPrefsLogic.Loading (Scenes.CarSetting.ToString());// - to next scene
		if (GUILayout.Button (I2.Loc.ScriptLocalization.Get("Quit"), GUILayout.Width (TimeIcon.width), GUILayout.Height (TimeIcon.height)))
			PlayerPrefsLogic.Loading (Scenes.IntroMenu.ToString());//- main menu
		GUILayout.EndHorizontal ();		
		GUILayout.EndArea ();
	}
	public virtual string buildScoresSavedName ()
	{
		 return Application.loadedLevelName + "-" + PlayerPrefsLogic.GetString (Countries.HT.ToString ());
	}
	public virtual void printTrackInfo ()
	{
		//BackgroundImage		
		GUI.DrawTexture (new Rect (0, 0, PlayerPrefsLogic.OriginalWidth, PlayerPrefsLogic.OriginalHeight), EndtrackMenuBG);
		GUI.DrawTexture (new Rect (PlayerPrefsLogic.OriginalWidth / 2 - IronPlateBG.width / 2, 20, IronPlateBG.width, IronPlateBG.height), IronPlateBG);
		GUI.BeginGroup (new Rect (PlayerPrefsLogic.OriginalWidth / 2-250, 50, 400, 200));
		GUI.DrawTexture (new Rect (10, 0, CountryIcon.width, CountryIcon.height), CountryIcon);
		GUI.Label (new Rect (150, 0, 250, 50), trackName);
		printSponsorPoints ();
		GUI.BeginGroup (new Rect (130,30,80,50));
		printWinnerCups ();
		GUI.EndGroup ();
		GUI.EndGroup ();
	}

	public virtual void printSponsorPoints ()
	{
		// Starting from sumPointsOld each pass keeps repeated passes from adding up.
		sumPoints = sumPointsOld;
		GUILayout.BeginArea (new Rect (100, 50, 500, 200));
		int reward;
		int oldReward;
		if (lastTrackReward == 0)
			lastTrackReward = 0;		
		// sponsorPoints and trackPoints must have at least as many entries as Sponsors has values.
		for (int i=0; i<Enum.GetValues(typeof(Sponsors)).Length; i++)
		if (sponsorPoints[i]>0) {
			// Only the improvement over the stored cups pays. With trackPoints 10, stored 1 cup,
			// now 3 and sponsor weight 2, reward is 30 - 10 = 20 and sumPoints gains 40.
			oldReward = trackPoints[i] * lastTrackReward;
			reward = trackPoints[i] * trackReward;
			reward-=oldReward;
			if(reward<0) reward=0;
			if (trackReward>lastTrackReward) { 
				sumPoints += sponsorPoints[i] * reward;
				GUILayout.Box (Enum.GetName (typeof(Sponsors), i) + "-----" + sponsorPoints [i] + "--TrackPoints:" + reward);
			}
		}
		GUILayout.Box (sumPoints.ToString ());		
		GUILayout.EndArea ();		
	}
	
	public virtual int[] LoadPoints ()
	{
		var sponsorsMap=SponsorsAndPartsLogic.GetSponsors(PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car));  
		// The map is chosen by the saved car index, then the points array by the player car's
		// texture.
		return sponsorsMap[SponsorsAndPartsLogic.GetCarTexture (PlayerCar)];
	}
	//PAUSE MENU
	public virtual void ShowPauseMenu ()
	{
		GUILayout.BeginArea (new Rect (PlayerPrefsLogic.OriginalWidth / 2-TimeIcon.width/2, 150, TimeIcon.width, PlayerPrefsLogic.OriginalHeight));
		if (GUILayout.Button (I2.Loc.ScriptLocalization.Get("ChangeCam"), pauseMenuStyle,GUILayout.Width (TimeIcon.width-10), GUILayout.Height (TimeIcon.height+10))) {
			// The index is incremented and saved as is; any wrapping depends on CarCamera2.
			MainCamera.cameraState++;
			PlayerPrefsLogic.SetInt (PlayerPrefsLogic.CameraPos, MainCamera.cameraState);
		}
		if (GUILayout.Button (I2.Loc.ScriptLocalization.Get("RestartLevel"), pauseMenuStyle,GUILayout.Width (TimeIcon.width-10), GUILayout.Height (TimeIcon.height+10)))
			PlayerPrefsLogic.Loading (Application.loadedLevelName);
		if (GUILayout.Button (I2.Loc.ScriptLocalization.Get("Quit"), pauseMenuStyle,GUILayout.Width (TimeIcon.width-10), GUILayout.Height (TimeIcon.height+10)))
			PlayerPrefsLogic.Loading (Scenes.IntroMenu.ToString());
		if (GUILayout.Button (I2.Loc.ScriptLocalization.Get("Continue"), pauseMenuStyle,GUILayout.Width (TimeIcon.width-10), GUILayout.Height (TimeIcon.height+10)))
			ContinueInGame ();
		GUILayout.EndArea ();
	}

	public virtual void ShowInfoPanels ()
	{
		if (showProgressBar) {
			// The bar shows the distance PositionOnTrack has measured.
			progressBar.barDisplay = positionOnTrack.TotalMeasuredDistance;
			progressBar.ShowProgressBar();
		}
		GUI.skin = guiSkin;
		GUI.Label (new Rect (PlayerPrefsLogic.OriginalWidth - 249, 10, 250, 50), TimeIcon);
		GUI.Label (new Rect (PlayerPrefsLogic.OriginalWidth - 180, 18, 200, 40),GameLogic.getTimeFloatToString(StopWatch.currentTime));	
		GUI.BeginGroup (new Rect (PlayerPrefsLogic.OriginalWidth - 170,70,200,60));
		GUI.Label (new Rect (0, 0, 400, 60), RewardBGIcon);
		// Draws the cups inside this group and returns the target of the best cup still reachable.
		// For example, at time 70 with targets 60, 80, 100 it draws two cups, shows 80 and sets
		// trackReward to 2.
		successTime=printWinnerCups ();
		GUI.Label (new Rect (70, 13, 70, 40),successTime,rewardStyle);
		GUI.EndGroup ();	
		GUI.skin = null;
	}
	public virtual string printWinnerCups ()
	{
		// The targets are checked in index order: under [0] earns three cups, under [1] two, under
		// [2] one.
		if (StopWatch.currentTime < trackTimes [0]) {
			GUI.Label (new Rect (20, 13, 50, 50), winnerCupIcon);	
			GUI.Label (new Rect (30, 13, 50, 50), winnerCupIcon);	
			GUI.Label (new Rect (40, 13, 50, 50), winnerCupIcon);	
			successTime = GameLogic.getTimeFloatToString (trackTimes [0]);
			trackReward = 3;
		} else if (StopWatch.currentTime < trackTimes [1]) {
			successTime = GameLogic.getTimeFloatToString (trackTimes [1]);
			GUI.Label (new Rect (20, 13, 50, 50), winnerCupIcon);	
			GUI.Label (new Rect (30, 13, 50, 50), winnerCupIcon);
			trackReward = 2;
		} else if (StopWatch.currentTime < trackTimes [2]) {
			GUI.Label (new Rect (20, 13, 50, 50), winnerCupIcon);
			successTime = GameLogic.getTimeFloatToString (trackTimes [2]);
			trackReward = 1;
		} else {
			// Past every target, no cup is shown and the reward is 0.
			successTime = "--";			
			trackReward = 0;
		}
		return successTime;
	}
	//CONTINUE GAME FROM PAUSE
	public virtual void ContinueInGame ()
	{
		// Start also calls this, so the HUD state set here is the starting state.
		ShowEndTrackMenu = false;
		tachometer.enabled = true;
		// With a Bluetooth controller the touch overlay is off, also at the start. HideAllGui still
		// turns it off in every case.
		TouchControlls.SetActive (currentControl != PlayerControls.BluetoothController.ToString ());
		showInfoPanels = true;
		showPauseMenu = false;
		showPauseMenuButton = true;
		showProgressBar = true;
		Time.timeScale = 1;
		AudioListener.pause = false;
	}
	public virtual void  Main (){

	}
}
