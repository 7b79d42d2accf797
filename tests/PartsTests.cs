/*
 * Each test resets the host, builds objects carrying the components under test and steps
 * Host.Frame, so their update, trigger and message handlers run as in play. The timings expected
 * below work out to 0.02 s per frame: 50 frames make one second.
 */
using System;
using System.IO;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Cameras;
using Xunit;

// Jobs 21 to 25: components as Unity runs them, on objects in the stand-in engine, through its loop.
public class PartsTests
{
	public PartsTests() { Host.Reset(); }

	static T Make<T>(string name = "Object") where T : Component { return new GameObject(name).AddComponent<T>(); }

	static void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(); }

	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual); }

	static GameObject PlayerCar()
	{
		GameObject car = new GameObject("Car") { tag = "Player" };
		car.AddComponent<Collider>();
		return car;
	}

	class Boom : MonoBehaviour { public bool exploded; void Explode() { exploded = true; } }

	/// <summary>
	/// Exposes the rig's cam and pivot fields, which are not public in the base class, so the test
	/// can read what the rig found.
	/// </summary>
	class Rig : PivotBasedCameraRig { public Transform Cam { get { return cam; } } public Transform Pivot { get { return pivot; } } }

	class GameMenu : BetweenTracksMenu { public override void OnGUI() { ShowGameMenu(); } }

	[Fact]
	public void AerodynamicDragOpposesTheLocalVelocity()
	{
		AerodynamicResistance drag = Make<AerodynamicResistance>();
		drag.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);
		drag.transform.rotation = Quaternion.Euler(0, 90, 0);
		Frames(2);
		// 6.72 is 10 × 0.82 × 0.82, so the expected speed drops about 18% in each of the two
		// frames. It stays along world x even though the body is yawed 90°, so the drag must act
		// against the velocity as seen in the body's own axes.
		Near(new Vector3(6.72f, 0, 0), drag.rigidbody.velocity);
	}

	[Fact]
	public void TheAntiRollBarGivesEqualAndOppositeForces()
	{
		AntiRollBar bar = Make<AntiRollBar>();
		bar.wheel1 = Make<Wheel>();
		bar.wheel2 = Make<Wheel>();
		bar.wheel1.compression = 0.3f;
		bar.wheel2.compression = 0.1f;
		Frames(1);
		// The expected 2000 is the 0.2 compression difference times 10000. The more compressed
		// wheel gets the positive input and the other wheel the same amount negated.
		Assert.Equal(2000f, bar.wheel1.suspensionForceInput, 2);
		Assert.Equal(-2000f, bar.wheel2.suspensionForceInput, 2);
	}

	[Fact]
	public void CamerasAndMoversFollowTurnAndFace()
	{
		GameObject car = PlayerCar();
		SmoothFollow2 follow = Make<SmoothFollow2>("Camera");
		TextFaceToCamera text = Make<TextFaceToCamera>("Text");
		text.Target = follow.gameObject;
		follow.transform.position = new Vector3(0, 0, -10);
		Rotator rotator = Make<Rotator>();
		rotator.eulersPerSecond = new Vector3(0, 0, 22.5f);
		Frames(1);
		// After one frame the camera has moved a tenth of the way from (0,0,-10) toward its rest
		// point (0,3,-3): y is 0 + 0.1 × 3 = 0.3 and z is −10 + 0.1 × 7 = −9.3.
		Near(new Vector3(0, 0.3f, -9.3f), follow.transform.position);
		Frames(199);
		// After 200 frames the camera sits 3 up and 3 behind the car at the origin, so looking at
		// the car gives a forward tilted 45° down, and the text copies it by facing the camera.
		Near(new Vector3(0, 3, -3), follow.transform.position);
		Near(new Vector3(0, -0.707f, 0.707f), follow.transform.forward);
		Near(new Vector3(0, -0.707f, 0.707f), text.transform.forward);
		// 200 frames are 4 s, and 22.5°/s about z gives 90°, which turns up from +y to −x.
		Near(new Vector3(-1, 0, 0), rotator.transform.up);
	}

	[Fact]
	public void ThePreviewCarIsLoadedStillAndTurns()
	{
		Example.World.Register();
		LoadCar load = Make<LoadCar>();
		load.DisableComponents = true;
		// The null is cast to pick the string overload. With DisableComponents set, the spawned
		// Player car has its StopWatch switched off.
		load.initialComponents((string)null);
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		Assert.False(car.GetComponent<StopWatch>().enabled);
		Frames(50);
		// (0.1736, 0, 0.9848) is the sine and cosine of 10°, so 50 frames (one second) turn the
		// preview car 10° about y.
		Near(new Vector3(0.1736f, 0, 0.9848f), car.transform.forward);
	}

	[Fact]
	public void TheGuiItemIsDrawnRotatedWithoutLeavingTheMatrixTurned()
	{
		RotatableGuiItem item = Make<RotatableGuiItem>();
		item.texture = new Texture2D(128, 128) { name = "Wheel" };
		item.angle = 30;
		item.transform.localPosition = new Vector3(200, 100, 0);
		Frames(1);
		// The texture is drawn once, and the matrix is back to no rotation after the frame, so the
		// 30° turn was undone after drawing.
		Assert.Equal(new[] { "Texture: Wheel" }, Host.Drawn);
		Assert.Equal(Quaternion.identity, GUI.matrix.rotation);
	}

	[Fact]
	public void ACameraRigFindsItsCameraAndPivot()
	{
		GameObject rig = new GameObject("Rig");
		GameObject pivot = new GameObject("Pivot");
		GameObject cam = new GameObject("Camera");
		pivot.transform.parent = rig.transform;
		cam.transform.parent = pivot.transform;
		cam.AddComponent<Camera>();
		// The lookup happens as the component is added, since no frame runs before the asserts.
		// The camera is the grandchild holding a Camera, and the pivot is its parent.
		Rig follower = rig.AddComponent<Rig>();
		Assert.Same(cam.transform, follower.Cam);
		Assert.Same(pivot.transform, follower.Pivot);
	}

	[Fact]
	public void SceneHelpersDestroyHideAndShow()
	{
		DestroyAfterTime timed = Make<DestroyAfterTime>();
		timed.waitTime = 1;
		DestroyOnFadeCompletion faded = Make<DestroyOnFadeCompletion>();
		faded.gameObject.SendMessage("FadeCompleted");
		// Destroyed Unity objects compare false. The fade message does not destroy the object at
		// once, but it is gone within 50 frames.
		Assert.True(faded);
		Frames(50);
		Assert.False(faded);
		// waitTime 1 is 50 frames; the object survives exactly those and is gone after the 51st.
		Assert.True(timed);
		Frames(1);
		Assert.False(timed);

		PlayerCar();
		DisableObjects zone = Make<DisableObjects>("Zone");
		zone.gameObject.AddComponent<Collider>();
		zone.theObject = new GameObject("Hidden");
		Renderer hidden = zone.theObject.AddComponent<Renderer>();
		GameObject sign = new GameObject("Sign");
		sign.AddComponent<Collider>();
		sign.AddComponent<Renderer>();
		ToggleObjectTrigger toggle = sign.AddComponent<ToggleObjectTrigger>();
		Assert.False(toggle.renderer.enabled);
		// Entering the zone hides the other object's renderer and entering the sign shows the
		// sign's own; leaving reverses both.
		Host.Trigger("Zone", true);
		Host.Trigger("Sign", true);
		Frames(1);
		Assert.False(hidden.enabled);
		Assert.True(toggle.renderer.enabled);
		Host.Trigger("Zone", false);
		Host.Trigger("Sign", false);
		Frames(1);
		Assert.True(hidden.enabled);
		Assert.False(toggle.renderer.enabled);
	}

	[Fact]
	public void ATouchOnTheColliderExplodesIt()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		ClickOrTapToExplode bomb = Make<ClickOrTapToExplode>("Bomb");
		bomb.transform.position = new Vector3(0, 0, 10);
		GameObject part = new GameObject("Part");
		part.transform.parent = bomb.transform;
		Boom boom = part.AddComponent<Boom>();
		Input.Touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(0, 0) });
		Frames(1);
		// A touch at the screen corner misses the bomb straight ahead of the camera, so it
		// survives.
		Assert.True(bomb);
		Input.Touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width / 2, Screen.height / 2) });
		Frames(1);
		// The centre touch hits: the Explode message reaches the child's Boom and the bomb object
		// is destroyed.
		Assert.True(boom.exploded);
		Assert.False(bomb);
	}

	[Fact]
	public void ReloadMenusAndEffectsActOnTheirInput()
	{
		Host.AddScene("Menu", () => new GameObject("Menu").AddComponent<GameMenu>());
		Host.AddScene("Track", () => new GameObject("Reload").AddComponent<ReloadScene>());
		Application.LoadLevel(1);
		Frames(1);
		GameObject first = GameObject.Find("Reload");
		Input.Keys.Add("R");
		// Two frames let the key be handled and the reloaded scene come up, after which the first
		// Reload object is gone.
		Frames(2);
		Assert.False(first);
		GameObject second = GameObject.Find("Reload");
		Host.Click("Reload");
		Frames(2);
		Assert.False(second);
		Assert.Equal("Track", Application.loadedLevelName);
		Application.LoadLevel(0);
		Frames(1);
		// Restart Level and Exit are drawn by ShowGameMenu. Restart loads Track and Exit returns
		// to level 0.
		Host.Click("Restart Level");
		Frames(2);
		Assert.Equal("Track", Application.loadedLevelName);
		Application.LoadLevel(0);
		Frames(1);
		Host.Click("Exit");
		Frames(2);
		Assert.Equal(0, Application.loadedLevel);

		EffectController effects = Make<EffectController>();
		effects.glowEffect = Make<GlowEffectThreshold_26>();
		effects.motionBlur = Make<MotionBlurEdge>();
		effects.colorCorrection = Make<ColorCorrectionEffect>();
		QualitySettings.currentLevel = QualityLevel.Simple;
		Frames(1);
		Assert.False(effects.glowEffect.enabled || effects.motionBlur.enabled || effects.colorCorrection.enabled);
		QualitySettings.currentLevel = QualityLevel.Good;
		Frames(1);
		Assert.True(effects.glowEffect.enabled && effects.motionBlur.enabled && effects.colorCorrection.enabled);

		Text text = Make<Text>();
		text.gameObject.AddComponent<testChangeText>();
		Frames(1);
		Assert.Equal("nasrat", text.text);
	}

	[Fact]
	public void LanguageHelpersSetKnownLanguagesOnly()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		// The flag sits at z 5 with a collider, so a touch at the screen centre hits it.
		I2.Loc.Button button = Make<I2.Loc.Button>("Flag");
		button.transform.position = new Vector3(0, 0, 5);
		button.gameObject.AddComponent<Collider>();
		button.gameObject.AddComponent<SetLanguage>().Language = "Czech";
		Input.Touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width / 2, Screen.height / 2) });
		Frames(1);
		Assert.Equal("Czech", LocalizationManager.CurrentLanguage);
		dfSetLanguage df = Make<dfSetLanguage>();
		df.Language = "Klingon";
		df.gameObject.SendMessage("OnClick");
		Make<tk2dChangeLanguage>().SetLanguage_French();
		// Neither Klingon nor French is in the list shown below, which holds only English (United
		// States) and Czech, so both calls must leave Czech in place.
		Assert.Equal("Czech", LocalizationManager.CurrentLanguage);

		Localize.MainTranslation = "Your colour: {PLAYER_COLOR}";
		Make<CallbackNotification>().gameObject.SendMessage("OnModifyLocalization");
		// The notification fills the {PLAYER_COLOR} parameter of the main translation.
		Assert.Equal("Your colour: červená", Localize.MainTranslation);

		UIPopupList list = Make<LanguageSelection>().GetComponent<UIPopupList>();
		Frames(1);
		Assert.Equal(new[] { "English (United States)", "Czech" }, list.items);
		list.value = "English (United States)";
		Assert.Equal("English (United States)", LocalizationManager.CurrentLanguage);

		GameObject target = new GameObject("Panel");
		UIButtonActivate activate = Make<UIButtonActivate>();
		activate.target = target;
		activate.state = false;
		activate.gameObject.SendMessage("OnClick");
		Assert.False(target.activeSelf);

		// From here the languages come from the CSV beside the test binaries, which gives English,
		// Spanish and French.
		LocalizationManager.DataFile = Path.Combine(AppContext.BaseDirectory, "data", "Languages.csv");
		UIPopupList popup = Make<UIPopupList>();
		popup.gameObject.AddComponent<LanguagePopup>();
		Make<ToggleLanguage>();
		Frames(1);
		Assert.Equal(new[] { "English", "Spanish", "French" }, popup.items);
		popup.value = "French";
		Assert.Equal("French", LocalizationManager.CurrentLanguage);
		Frames(150);
		// 150 frames are 3 s, and each interval steps the language: French to Spanish, then
		// Spanish to English.
		Assert.Equal("Spanish", LocalizationManager.CurrentLanguage);
		Frames(150);
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
	}

	[Fact]
	public void DecalsGetTheGamesMeshRenderers()
	{
		DS_Decals decals = Make<DS_Decals>();
		DS_SkinnedDecals skinned = Make<DS_SkinnedDecals>();
		Frames(1);
		// Each decal component makes exactly one mesh renderer of its own type below it in the
		// first frame.
		Assert.Single(decals.GetComponentsInChildren<DS_DecalsMeshRenderer>());
		Assert.Single(skinned.GetComponentsInChildren<DS_SkinnedDecalsMeshRenderer>());
	}
}
