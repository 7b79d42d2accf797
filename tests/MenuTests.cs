/*
 * Drives the game's menus through Play.Do command strings such as "click Start" or "frames 2",
 * then checks what was drawn, what PlayerPrefsLogic stored and which scene is loaded. xUnit builds
 * a new MenuTests for each test, so the constructor's Play.Fresh() runs before every test. Tests
 * that seed preferences do so after that start and before their first click. A menu button shows
 * "Loading..." in the frame of the click and the new scene one frame later, so most steps that
 * leave a scene wait two frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1 to 8: the menus, from the start, as a player reaches them.
public class MenuTests
{
	public MenuTests() { Play.Fresh(); }

	[Fact]
	public void FirstRunSetsTheDefaultProfile()
	{
		Assert.True(Play.Shows("Label: Player: Guest"));
		Assert.Equal("Accelerometer", Play.Text("PlayerControl"));
		Assert.Equal("Guest", Play.Text("DriverName"));
		Assert.Equal("SponsorSet1", Play.Text("Skoda130RSR_ExperimentalBodyTexture"));
		Play.NoFault();
	}

	[Theory]
	[InlineData("Start", "SelectTrack")]
	[InlineData("Sponsors", "Sponsors")]
	[InlineData("Select Car", "CarSelection")]
	[InlineData("Car Settings", "CarSetting")]
	public void MainMenuButtonsGoThroughLoadingAndBackReturns(string button, string scene)
	{
		// The Theory runs once per InlineData pair: the button to click and the scene it should
		// reach. Back needs two frames to land in IntroMenu again.
		Play.Do("click " + button, "frames 1");
		Assert.True(Play.Shows("Label: Loading..."));
		Play.Do("frames 1");
		Assert.Equal(scene, Play.Scene);
		Play.Do("click Back", "frames 2");
		Assert.Equal("IntroMenu", Play.Scene);
		Play.NoFault();
	}

	[Fact]
	public void QuitDestroysTheAdControllerAndEndsTheProgram()
	{
		// Play.Fresh(true) replaces the constructor's start, and only after it is the ad
		// controller instance expected to exist. Example.Player.Do is expected to return false for
		// the Quit click.
		Play.Fresh(true);
		Assert.True(AndroidAdMobController.HasInstance);
		Assert.False(Example.Player.Do("click Quit"));
		Assert.False(AndroidAdMobController.HasInstance);
	}

	[Fact]
	public void ProfileSavesNameLanguageAndGhostAndCloseLeavesThemUnsaved()
	{
		// After "click Cz" the labels are Czech, so the test clicks Save as "Uložit" and later
		// Profile as "Profil". That save stores the name, ghost flag 1 and language together.
		Play.Do("click Profile", "type Alice", "click GHOST", "click Cz", "click Uložit", "frames 1");
		Assert.Equal("Alice", Play.Text("DriverName"));
		Assert.Equal(1, Play.Int("isGhost"));
		Assert.Equal("Czech", Play.Text("Language"));
		Assert.True(Play.Shows("Label: Hráč: Alice"));
		// The second session, typing Bob and picking English, ends with Close, so nothing from it
		// is stored. The name stays Alice, and the menu still reads "Konec" on return.
		Play.Do("click Profil", "type Bob", "click En", "click Close", "click Start", "frames 1");
		Assert.Equal("Alice", Play.Text("DriverName"));
		Play.Do("frames 1", "click Back", "frames 2");
		Assert.True(Play.Shows("Button: Konec"));
		// Saving with nothing typed stores an empty driver name rather than keeping the old one.
		Play.Do("click Profil", "type", "click Uložit");
		Assert.Equal("", Play.Text("DriverName"));
	}

	[Fact]
	public void ControlsSaveTheChoiceAndSensitivityAndClosePutsBackTheSavedOne()
	{
		Play.Do("click Controls");
		Assert.True(Play.Shows("Slider: 3"));
		Play.Do("slide 7", "click Save");
		Assert.Equal(7f, PlayerPrefsLogic.GetFloat("AcceleratorSensitivity"));
		Play.Do("click Controls", "click Joystick", "frames 1");
		// Picking Joystick changes the title at once, before any save. Close drops it, and
		// reopening shows the saved sensitivity of 7.
		Assert.True(Play.Shows("Texture: JoystickTitle"));
		Play.Do("click Close", "click Controls");
		Assert.True(Play.Shows("Slider: 7"));
		Play.Do("click Joystick", "click Save");
		Assert.Equal("Joystick", Play.Text("PlayerControl"));
	}

	[Fact]
	public void TrackChoiceOpensTracksByCupsAndEveryCountryCanBePressed()
	{
		PlayerPrefsLogic.SetInt("KasselReward", 3);
		PlayerPrefsLogic.SetInt("GermanyKasselShortcuts", 1);
		Play.Do("click Start", "frames 2");
		Assert.True(Play.Shows("Label: Will be available soon"));
		// Every Countries name is clicked once, only to show that no country button faults;
		// NoFault checks this at the end.
		foreach (string country in System.Enum.GetNames(typeof(Countries))) Play.Do("click " + country);
		Play.Do("click France", "frames 1");
		Assert.True(Play.Shows("Label: Kassel1") && Play.Shows("Label: Will be available soon"));
		Play.Do("click Germany", "frames 1");
		// With KasselReward 3, the Germany page is expected to draw three cup icons and one
		// shortcut label of each kind. Wolfsburg is drawn as a button, while Rotweg is only a
		// label.
		Assert.Equal(3, Host.Drawn.Count(d => d == "Label: winnerCupIcon"));
		Assert.True(Play.Shows("Label: Shortcuts XXX") && Play.Shows("Label: Shortcuts ---"));
		Assert.True(Play.Shows("Button: Wolfsburg") && Play.Shows("Label: Rotweg"));
		Play.Do("click Wolfsburg", "frames 2");
		Assert.Equal("Wolfsburg", Play.Text("GermanySelectedTrack"));
		Assert.Equal("GermanyTrack2SummerEvening", Play.Scene);
		Play.NoFault();
	}

	[Fact]
	public void AForeignCarAsksToChangeToTheCountrysCar()
	{
		// With car 1 stored, choosing Kassel asks first. No closes the window; Yes stores car 0,
		// swaps the Player object for the Skoda clone and stays in SelectTrack.
		PlayerPrefsLogic.SetInt("Car", 1);
		Play.Do("click Start", "frames 2", "click Germany", "click Kassel");
		Assert.True(Play.Shows("Window: Take this country's car?"));
		Play.Do("click No", "frames 1");
		Assert.False(Play.Shows("Window: Take this country's car?"));
		Play.Do("click Kassel", "click Yes");
		Assert.Equal(0, Play.Int("Car"));
		Assert.Equal("Skoda130RSR_Experimental(Clone)", GameObject.FindGameObjectWithTag("Player").name);
		Assert.Equal("SelectTrack", Play.Scene);
	}

	[Fact]
	public void CarChoiceBrowsesTheCarsAndSavesOnlyAnActiveOne()
	{
		Play.Do("click Select Car", "frames 2");
		Assert.True(Play.Shows("Label: Fiva-1300cc") && Play.Shows("Texture: CarLogo") && Play.Shows("Button: Save"));
		Assert.True(Play.Shows("Label: Fiva 1300cc: light, nimble and cheap to tune, the car to start with."));
		Assert.Equal(2, Host.Drawn.Count(d => d == "Label: X"));
		// The browse ends on Elbo-M2, which has no Save button, so Back leaves car 0 stored. From
		// car 1, one step back reaches car 0, and its Save stores 0.
		Play.Do("click prevTex", "click nextTex", "click nextTex", "frames 1");
		Assert.True(Play.Shows("Label: Elbo-M2"));
		Assert.False(Play.Shows("Button: Save"));
		Play.Do("click Back", "frames 2");
		Assert.Equal(0, Play.Int("Car"));
		PlayerPrefsLogic.SetInt("Car", 1);
		Play.Do("click Select Car", "frames 2", "click prevTex", "click Save");
		Assert.Equal(0, Play.Int("Car"));
	}

	[Fact]
	public void CarSettingsBuyWhatThePointsCoverAndSaveStoresIt()
	{
		PlayerPrefsLogic.SetInt("PlayerPoints", 4200);
		// 4200 points buy one engine level and leave 200, so that level costs 4000. The 200 left
		// cannot cover the turbo.
		Play.Do("click Car Settings", "frames 2", "click Engine: 1", "frames 1");
		Assert.True(Play.Shows("Label: Points:200") && Play.Shows("Button: Engine: 2"));
		Assert.Equal(3, Host.Drawn.Count(d => d == "Label: X"));
		Play.Do("click Turbo: 1", "frames 50");
		Assert.True(Play.Shows("Box: Not enough points"));
		// Back drops the unsaved purchase and restores 4200 points. Only the same purchase
		// followed by Save stores engine level 1 and the 200 left.
		Play.Do("click Back", "frames 2");
		Assert.Equal(4200, Play.Int("PlayerPoints"));
		Play.Do("click Car Settings", "frames 2", "click Engine: 1", "click Save");
		Assert.Equal(1f, PlayerPrefsLogic.GetFloat("Skoda130RSR_Experimental-ENGINE"));
		Assert.Equal(200, Play.Int("PlayerPoints"));
	}

	[Fact]
	public void SponsorSetsOpenByRewardAndTheChosenOneIsSaved()
	{
		PlayerPrefsLogic.SetInt("KasselReward", 2);
		PlayerPrefsLogic.SetInt("WolfsburgReward", 1);
		Play.Do("click Sponsors", "frames 2");
		// With these rewards, the 180 and 260 sponsor sets are buttons; the 450, 600 and 850 sets
		// are labels only.
		Assert.True(Play.Shows("Button: 180 Reward") && Play.Shows("Button: 260 Reward") && Play.Shows("Label: 450 Reward"));
		Assert.True(Play.Shows("Label: 600 Reward") && Play.Shows("Label: 850 Reward"));
		Play.Do("click Save", "frames 2");
		Assert.Equal("SponsorSet1", Play.Text("Skoda130RSR_ExperimentalBodyTexture"));
		Play.Do("click Sponsors", "frames 2", "click 260 Reward");
		// A click changes what GetCarTexture returns at once, but Back stores nothing, so the
		// saved texture stays SponsorSet1 until Save.
		Assert.Equal("SponsorSet2", SponsorsAndPartsLogic.GetCarTexture(null));
		Play.Do("click Back", "frames 2");
		Assert.Equal("SponsorSet1", Play.Text("Skoda130RSR_ExperimentalBodyTexture"));
		Play.Do("click Sponsors", "frames 2", "click 260 Reward", "click Save");
		Assert.Equal("SponsorSet2", Play.Text("Skoda130RSR_ExperimentalBodyTexture"));
	}
}
