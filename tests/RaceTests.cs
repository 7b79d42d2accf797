/*
 * Each test starts from a fresh profile at the main menu, plays commands through Play to reach the
 * Kassel race, then checks scenes, drawn controls, saved preferences and timing. Finish(n) crosses
 * the start and stop triggers and runs n + 1 frames of 0.02 s, so 2749 records 55.00.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 9 to 14: the race on Kassel, reached from the main menu.
public class RaceTests
{
	public RaceTests() { Play.Fresh(); }

	/// <summary>
	/// Looked up on each use, since reloading the race scene replaces the car.
	/// </summary>
	static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }

	static void Finish(int frames)
	{
		// The last frame lets the end screen draw after the stop trigger.
		Play.Do("enter Timer-start", "frames " + frames, "enter Timer-stop", "frames 1");
	}

	[Fact]
	public void TheRaceStartsWithTheSavedCarItsPartsAndTheHud()
	{
		PlayerPrefsLogic.SetFloat("Skoda130RSR_Experimental-ENGINE", 2);
		PlayerPrefsLogic.SetFloat("Skoda130RSR_Experimental-TURBO", 1);
		Play.ToKassel();
		Assert.Equal("GermanyTrack2SummerEvening", Play.Scene);
		CarSettings settings = Car.GetComponent<CarSettings>();
		Assert.Equal(new[] { 0.4f, 0.3f, 0.2f, 0f }, new[] { settings.Engine, settings.MotorMax, settings.Turbo, settings.Tires });
		// Compared through ToString, so only the printed digits must match.
		Assert.Equal(GameObject.Find("StartPoint").transform.position.ToString(), Car.transform.position.ToString());
		Assert.Equal("SponsorSet1", SponsorsAndPartsLogic.GetCarTexture(Car));
		foreach (string hud in new[] { "Label: 0:00.00", "Label: 0:52.00", "Texture: fullTex", "Button: ResetCarIcon", "Button: MenuIcon", "Texture: SteeringWheel", "Label: 0 km/h" })
			Assert.True(Play.Shows(hud), hud);
		Assert.Equal(1f, Time.timeScale);
		// With the Bluetooth controller chosen, the restarted race leaves out the steering wheel
		// but keeps the menu button.
		PlayerPrefsLogic.SetString("PlayerControl", "BluetoothController");
		Play.Do("click MenuIcon", "click Restart", "frames 2");
		Assert.True(Play.Shows("Button: MenuIcon"));
		Assert.False(Play.Shows("Texture: SteeringWheel"));
		Play.NoFault();
	}

	[Fact]
	public void AFinishUnderTheGoldTimePaysThreeCupsAndASlowerRunAddsNothing()
	{
		Play.ToKassel();
		// 55.00 s misses the 52 s gold time but beats 72 s, which pays two cups and 1800 points.
		Finish(2749);
		Assert.True(Play.Shows("Box: 1800") && Play.Shows("Label (PlayerRow): 1. Guest") && Play.Shows("Label (PlayerRow): 0:55.00"));
		Assert.Equal(2, Play.Int("KasselReward"));
		Play.Do("click Retry", "frames 2");
		// 45.00 s beats 52 s for three cups, and the points become 2700 rather than 4500, so they
		// are not summed across runs.
		Finish(2249);
		Assert.True(Play.Shows("Box: 2700") && Play.Shows("Label (PlayerRow): 0:45.00"));
		Assert.Equal(2700, Play.Int("PlayerPoints"));
		Assert.Equal(3, Play.Int("KasselReward"));
		Play.Do("click Retry", "frames 2");
		// 65.00 s ranks third of the stored times and lowers neither the points nor the cups.
		Finish(3249);
		Assert.Equal(new[] { "Label: 1. Guest", "Label: ", "Label: 0:45.00", "Label: 2. Guest", "Label: ", "Label: 0:55.00",
			"Label (PlayerRow): 3. Guest", "Label (PlayerRow): ", "Label (PlayerRow): 1:05.00", "Button: Retry" }, Host.Drawn.SkipWhile(l => l != "Label: 1. Guest").Take(10));
		Assert.Equal(2700, Play.Int("PlayerPoints"));
		Assert.Equal(3, Play.Int("KasselReward"));
		// One stored entry for each finished run on this scene.
		Assert.Equal(3, PlayerPrefsLogic.GetXString("GermanyTrack2SummerEvening-").Length);
		Play.NoFault();
	}

	[Theory]
	[InlineData("Retry", "GermanyTrack2SummerEvening")]
	[InlineData("Continue", "CarSetting")]
	[InlineData("Quit", "IntroMenu")]
	public void TheEndMenuLeadsOn(string button, string scene)
	{
		Play.ToKassel();
		Finish(100);
		Play.Do("click " + button, "frames 2");
		Assert.Equal(scene, Play.Scene);
		Play.NoFault();
	}

	[Fact]
	public void PauseStopsTimeChangesTheCameraAndContinueResumes()
	{
		Play.ToKassel();
		Play.Do("enter Timer-start", "frames 10", "click MenuIcon", "frames 50");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		// 0.24 s is 12 frames of 0.02 s. The 50 paused frames add nothing, and after Continue ten
		// frames bring the time to 0.44.
		Assert.Equal(0.24f, StopWatch.currentTime, 3);
		Play.Do("click Change Camera", "frames 1");
		Assert.Equal(1, Play.Int("CameraPos"));
		Assert.Equal(6f, GameObject.Find("Main Camera").GetComponent<SmoothFollow2>().distance);
		Play.Do("click Continue", "frames 10");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.44f, StopWatch.currentTime, 3);
		// The ShowMenu axis opens the pause menu without the icon, so Quit can be clicked.
		Play.Do("axis ShowMenu 1", "click Quit", "frames 2");
		Assert.Equal("IntroMenu", Play.Scene);
		Play.NoFault();
	}

	[Fact]
	public void PauseRestartReloadsTheRace()
	{
		Play.ToKassel();
		Play.Do("click MenuIcon", "click Restart", "frames 1");
		// Restart passes through the Loading scene for one frame, and the race comes back
		// unpaused.
		Assert.Equal("Loading", Play.Scene);
		Play.Do("frames 1");
		Assert.Equal("GermanyTrack2SummerEvening", Play.Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EveryResetInputPutsTheCarBackUprightAndAtRest()
	{
		Play.ToKassel();
		foreach (string reset in new[] { "key r", "key o", "button Reset", "axis CarRecovery 1", "click ResetCarIcon" })
		{
			// Each input finds the car tilted 120° and moving, so a reset must clear both.
			Car.transform.rotation = Quaternion.Euler(0, 0, 120);
			Car.rigidbody.velocity = new Vector3(0, 0, 1);
			Play.Do("frames 1", reset);
			Assert.Equal(Vector3.zero.ToString(), Car.transform.position.ToString());
			Assert.Equal(Vector3.up.ToString(), Car.transform.up.ToString());
			Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
		}
	}

	[Fact]
	public void ThreeShortcutsPayTheBonusOncePerTrackAndItStays()
	{
		Play.ToKassel();
		UILabel label = GameObject.Find("LabelEventText").GetComponent<UILabel>();
		// Entering ShortCut1 twice still shows one X, so a shortcut counts once per run.
		Play.Do("enter Timer-start", "enter ShortCut1", "enter ShortCut1");
		Assert.Equal("X", label.text);
		Assert.True(label.enabled);
		Play.Do("frames 150");
		Assert.False(label.enabled);
		Play.Do("enter ShortCut2", "enter ShortCut3", "frames 2300", "enter Timer-stop", "frames 1");
		Assert.Equal("XXX", label.text);
		Assert.True(Play.Printed("GooglePlay: achievement achievement_GermanyKassel_shortcuts +3"));
		Assert.True(Play.Printed("GooglePlay: achievement achievement_finish_track +1"));
		// The run lasts about 2450 frames, around 49 s, which is under the 52 s gold time. The
		// total is above the 2700 a gold finish pays.
		Assert.Equal(4200, Play.Int("PlayerPoints"));
		Play.Do("click Retry", "frames 2", "enter Timer-start", "enter ShortCut1", "enter ShortCut2", "enter ShortCut3", "enter Timer-stop", "frames 1");
		Play.Do("click Quit", "frames 2", "click Start", "frames 2");
		// A second run with all three shortcuts leaves the points unchanged, and the track screen
		// still shows XXX.
		Assert.Equal(4200, Play.Int("PlayerPoints"));
		Assert.True(Play.Shows("Label: Shortcuts XXX"));
		Play.NoFault();
	}
}
