/*
 * Draws a social side panel with Share, Facebook, Google and message buttons while the device has
 * a network connection, and greyed icons that cannot be pressed while it has none. The Facebook,
 * Google and message buttons each toggle one submenu, and at most one is open at a time; an open
 * submenu gets a translucent black backdrop and its own row of buttons, which hand off to
 * FacebookIrr, GoogleGSIrr, GoogleGifts and the GooglePlayManager singleton. Styles and the
 * backdrop colour are built in StartSocialGUI, which runs at Start if online or on the first
 * online OnGUI. Message text comes from serverMess once downloaded.
 */
using System;
using I2.Loc;
using UnityEngine;


[ExecuteInEditMode]
public class SocialGUI : MonoBehaviour{

	public GUISkin skin;

	public FacebookIrr FaceBookIrr;

	public GoogleGSIrr GoogleGSIrr;
	
	public ServerMessages serverMess;

	public GoogleGifts GoogleGifts;

	private string status;

	private string errorMes;

	private MainMenuGUI mainMenuGUI;
	public Texture2D GoogleGSIcon;
	public Texture2D FBIcon;
	public Texture2D EnvelopeGSIcon;
	public Texture2D LeaderboardIcon;
	public Texture2D AchievementsGSIcon;

	public Texture2D LeaderboardIconH;
	public Texture2D AchievementsGSIconH;

	public Texture2D ShareIcon;

	public Texture2D ConnectGSIcon;
	public Texture2D ConnectGSIconH;

	public Texture2D PostIcon;
	public Texture2D PostIconH;

	public Texture2D LikeIcon;
	public Texture2D LikeIconH;

	public Texture2D blackPixel;

	public Texture2D GiftIcon;
	public Texture2D GiftIconH;

	public Texture2D NoConnIcon;

	AN_PlusButton PlusButton;

	public bool ShowGUI = true;

	private bool showGSMenu = false;
	private bool showFBMenu = false;
	private bool showMessage = false;

	/// <summary>
	/// Starts as transparent black; StartSocialGUI raises its alpha to 0.5, which tints blackPixel
	/// into a half see-through backdrop.
	/// </summary>
	private Color guiColor;

	//-----------------------------------
	//Styles
	private GUIStyle labelText;

	private GUIStyle labelTextTitle;

	private GUIStyle achievementsStyle;
	
	private GUIStyle leaderboardsStyle;

	private GUIStyle connectStyle;

	private GUIStyle likeStyle;

	private GUIStyle postStyle;

	private GUIStyle giftStyle;
	
	private String loginFB;
	
	/// <summary>
	/// Styles are built when a connection exists at startup, or by OnGUI once one comes up; the
	/// offline drawing below uses only textures, so it needs none of them.
	/// </summary>
	void Start()
	{

		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartSocialGUI ();
		}
	}

	private void StartSocialGUI()
	{
		status = "Player Diconnected";
		guiColor.a = 0.5f;
		GameObject mainMenuGUIClone = GameObject.FindGameObjectWithTag ((Tags.MainMenuGUI).ToString());
		if(mainMenuGUIClone != null)
		{		
			// Stays null if no object carries the tag or it lacks a MainMenuGUI component.
			mainMenuGUI = (mainMenuGUIClone.GetComponent("MainMenuGUI")) as MainMenuGUI;
		}

		// These styles copy skin.label and skin.button, so skin must be set before this runs.
		labelTextTitle = new GUIStyle (skin.label);
		labelTextTitle.fontSize = 25;
		labelTextTitle.normal.textColor = Color.white;

		labelText = new GUIStyle (skin.label);
		labelText.fontSize = 22;
		labelText.normal.textColor = Color.white;
		labelText.fontStyle = FontStyle.Normal;

		setGSStyles ();
	}
	
	private void setGSStyles()
	{
		// Each button style swaps in its highlight texture on hover and puts its label at the
		// bottom of the icon.
		achievementsStyle = new GUIStyle (skin.button);
		achievementsStyle.normal.background = AchievementsGSIcon;
		achievementsStyle.hover.background = AchievementsGSIconH;
		achievementsStyle.fontSize = 20;
		achievementsStyle.alignment = TextAnchor.LowerCenter;
		
		leaderboardsStyle = new GUIStyle (skin.button);
		leaderboardsStyle.normal.background = LeaderboardIcon;
		leaderboardsStyle.hover.background = LeaderboardIconH;
		leaderboardsStyle.fontSize = 20;
		leaderboardsStyle.alignment = TextAnchor.LowerCenter;

		connectStyle = new GUIStyle (skin.button);
		connectStyle.normal.background = ConnectGSIcon;
		connectStyle.hover.background = ConnectGSIconH;
		connectStyle.fontSize = 20;
		connectStyle.alignment = TextAnchor.LowerCenter;
		
		giftStyle = new GUIStyle (skin.button);
		giftStyle.normal.background = GiftIcon;
		giftStyle.hover.background = GiftIconH;
		giftStyle.fontSize = 20;
		giftStyle.alignment = TextAnchor.LowerCenter;

		likeStyle = new GUIStyle (skin.button);
		likeStyle.normal.background = LikeIcon;
		likeStyle.hover.background = LikeIconH;
		likeStyle.fontSize = 20;
		likeStyle.alignment = TextAnchor.LowerCenter;

		postStyle = new GUIStyle (skin.button);
		postStyle.normal.background = PostIcon;
		postStyle.hover.background = PostIconH;
		postStyle.fontSize = 20;
		postStyle.alignment = TextAnchor.LowerCenter;
	}

	private void hideAllSubmenus ()
	{
		// Closes every submenu; each toggle below calls this before reopening its own.
		showFBMenu = showGSMenu = showMessage = false;
	}

	void OnGUI()
	{
        GUITemplate.RecalculateMatrix();
		GUI.skin = skin;
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			// labelText marks that StartSocialGUI has run, so a connection that appears after
			// Start builds the styles here, once.
			if (labelText == null)
				StartSocialGUI ();
			showSocialGUI();
		}else
		{	
			showOfflineContent();
		}
		
		GUI.skin = null;
	}

	void showOfflineContent()
	{
		// The no-connection icon is drawn 50 px smaller each way; the others are drawn full size
		// under a dark grey tint, as plain textures, so nothing reacts to clicks.
		GUI.DrawTexture (new Rect (25, 5, NoConnIcon.width-50, NoConnIcon.height-50), NoConnIcon);
		GUI.color = new Color(.3f,.3f,.3f);
		GUI.DrawTexture (new Rect (5, 110, ShareIcon.width, ShareIcon.height), ShareIcon);
		GUI.DrawTexture (new Rect (5, 230, FBIcon.width, FBIcon.height), FBIcon);
		GUI.DrawTexture (new Rect (5, 350, GoogleGSIcon.width, GoogleGSIcon.height), GoogleGSIcon);
		GUI.DrawTexture (new Rect (5, 440, EnvelopeGSIcon.width, EnvelopeGSIcon.height), EnvelopeGSIcon);
		GUI.color = new Color(1,1,1);
	}
	
	void showSocialGUI()
	{
		// Backdrops are drawn first so the buttons and submenu rows appear on top of them.
		if (showFBMenu) 
		{
			GUI.color = guiColor;
			GUI.DrawTexture (new Rect(0, 230, 540, 110), blackPixel, ScaleMode.StretchToFill, true);
			GUI.color = Color.white;
		}
		
		if (showGSMenu) 
		{
			GUI.color = guiColor;
			GUI.DrawTexture (new Rect(0, 335, 640, 110), blackPixel, ScaleMode.StretchToFill, true);
			GUI.color = Color.white;
		}
		
		if (showMessage) 
		{
			GUI.color = guiColor;
			GUI.DrawTexture (new Rect(150, 270, 500, 250), blackPixel, ScaleMode.StretchToFill, true);
			GUI.color = Color.white;
		}

		if (GUI.Button (new Rect (5, 110, ShareIcon.width+50, ShareIcon.height), ShareIcon)) {
			hideAllSubmenus();					
			AndroidSocialGate.StartShareIntent( "Share", "International Rallye Race game for android. http://game.example", "" );
		}

		if (GUI.Button (new Rect (5, 230, FBIcon.width+50, FBIcon.height), FBIcon)) {
			// The old flag is kept before hideAllSubmenus clears it, so pressing the open menu's
			// button closes it and pressing another switches menus.
			bool showFB = showFBMenu;
			hideAllSubmenus();
			showFBMenu = !showFB;
		}

		if (GUI.Button (new Rect (5, 350, GoogleGSIcon.width+50, GoogleGSIcon.height), GoogleGSIcon)) {
			bool showGP = showGSMenu;
			hideAllSubmenus();
			showGSMenu = !showGP;
		}

		if (GUI.Button (new Rect (5, 440, EnvelopeGSIcon.width+50, EnvelopeGSIcon.height), EnvelopeGSIcon)) {
			bool message = showMessage;
			hideAllSubmenus();
			showMessage = !message;
		}

		
		// The status and error lines appear only while the Google menu is open.
		if (showGSMenu) {
			showGUI();
			ShowGS();
		}
		
		if (showFBMenu) {
			showFB();
		}
		if (showMessage){
			showMessages();
		}
	}
	
	void showMessages()
	{
		// The message keys take the current language as a suffix; a key missing for that language
		// reads as empty, and nothing is shown before a message has been downloaded.
		if (serverMess.MessageText == null)
			return;
		GUI.Label (new Rect (170, 290, 450, 100), Convert.ToString (serverMess.MessageText["title_"+LocalizationManager.CurrentLanguage]) +"\n---------------------------------\n", labelTextTitle);
		GUI.Label (new Rect (170, 370, 450, 150), Convert.ToString (serverMess.MessageText["message_"+LocalizationManager.CurrentLanguage]), labelText);
	}

	void showGUI(){
		
		// Just a little help to keep track of status update publishing
		GUI.Label(new Rect(5, 5, 400, 20), status);
		GUI.Label(new Rect(5, 25, 400, 20), errorMes);
	}
	
	void showFB()
	{	
		// Like and Connect act only when FaceBookIrr converts to true, Unity's check for a live
		// object; the button is still drawn because it is evaluated first.
		if (GUI.Button (new Rect (160, 230, LikeIcon.width, LikeIcon.height), "Like", likeStyle) && FaceBookIrr)
		{
			FaceBookIrr.LikePage();
		}

		if (GUI.Button (new Rect (270, 230, PostIcon.width, PostIcon.height), "Post", postStyle))
		{
			// Post closes the Facebook menu before posting.
			showFBMenu = false;
			FaceBookIrr.PostMessage();
		}

		// The label is a localization key read from FaceBookIrr.ButtonText, so its text changes
		// with whatever key that component holds.
		if (GUI.Button (new Rect (380, 230, ConnectGSIcon.width, ConnectGSIcon.height),ScriptLocalization.Get( FaceBookIrr.ButtonText), connectStyle) && FaceBookIrr)
		{
			FaceBookIrr.Connect();
		}
	}
	
	void ShowGS()
	{	
		if (GUI.Button (new Rect (145, 335, AchievementsGSIcon.width+35, AchievementsGSIcon.height), ScriptLocalization.Get("Achievements"), achievementsStyle)) {
			GoogleGSIrr.showAchievements();
		}
		if (GUI.Button (new Rect (290, 335, LeaderboardIcon.width+30, LeaderboardIcon.height), ScriptLocalization.Get("Leaderboards"), leaderboardsStyle)) {
			// Leaderboards go straight to the GooglePlayManager singleton, not through
			// GoogleGSIrr.
			SA_Singleton<GooglePlayManager>.instance.showLeaderBoardsUI();
		}

		if (GUI.Button (new Rect (420, 335, GiftIcon.width, GiftIcon.height), ScriptLocalization.Get("Gift"), giftStyle))
		{
			GoogleGifts.SendGiftRequest();
		}
		// The label key comes from GoogleGSIrr.ButtonText, and the press is handed to that
		// component.
		if (GUI.Button (new Rect (520, 335, ConnectGSIcon.width, ConnectGSIcon.height), ScriptLocalization.Get(GoogleGSIrr.ButtonText), connectStyle))
		{
			GoogleGSIrr.ConnectButtonPress();
		}
	}
}
