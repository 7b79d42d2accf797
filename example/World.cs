/*
 * Builds the scenes and car prefabs the host loads by name. Register hands Host one builder per
 * scene and one per car prefab, and Player.Start calls it before Application.LoadLevel(0). Each
 * builder creates GameObjects carrying the game's components and sets the references that game
 * code reads, such as GUIManager.TouchControlls, SocialGUI's services, ShowUpAds' two ad
 * controllers and AntiRollBar's wheels. Add fills public texture, texture array and skin fields
 * that a component leaves null with blank placeholders, so none of those fields stays null.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// What the Unity editor would have saved: the scenes the code loads, in build order, and the car
	/// prefabs, holding the game's real components with their inspector fields filled with blank
	/// placeholders (a texture is named after its field) and the references between them set.
	/// </summary>
	public static class World
	{
		/// <summary>Where ServerMessages asks for the message: the message server's stand-in.</summary>
		public static string MessagesUrl = "http://127.0.0.1:8765/";

		/// <summary>
		/// IntroMenu is added first, so it is the scene that Player.Start opens with LoadLevel(0).
		/// </summary>
		public static void Register()
		{
			Host.AddScene("IntroMenu", IntroMenu);
			Host.AddScene("Loading", () => new GameObject("Loading").AddComponent<LoadLevel>());
			Host.AddScene("SelectTrack", () => Add<SelectTrack>(Obj("SelectTrack")).loadCarScript = Preview());
			Host.AddScene("Sponsors", () => { Add<SelectSponsor>(Obj("SelectSponsor")); Preview(); });
			Host.AddScene("CarSelection", () => Add<SelectCarMenu>(Obj("SelectCarMenu")).LoadCarS = Preview(true));
			Host.AddScene("CarSetting", () => { Add<SOLDANOR.SelectParts>(Obj("SelectParts")); Preview(true); });
			// Both track scenes share the Race builder, so either track name gives the same
			// layout.
			Host.AddScene("GermanyTrack2SummerEvening", Race);
			Host.AddScene("FranceTrack", Race);
			// Adds one prefab per CarList name, for example "Cars/Race/FordEscortMK2". Each lambda
			// captures its own foreach variable, so each prefab builds its own car.
			foreach (string car in System.Enum.GetNames(typeof(CarList)))
				Host.AddPrefab("Cars/Race/" + car, () => Car(car));
		}

		/// <summary>
		/// The four social services sit as components on the panel's own object. ServerMessages
		/// gets MessagesUrl, which Program may already have replaced from --messages, because Main
		/// sets it before Player.Start.
		/// </summary>
		static void IntroMenu()
		{
			new GameObject("FirstTime").AddComponent<FirstTimePlayerPrefsSet>();
			Add<MainMenuGUI>(Obj("MainMenuGUI", Tags.MainMenuGUI.ToString()));
			GameObject social = Obj("SocialGUI");
			SocialGUI panel = Add<SocialGUI>(social);
			panel.FaceBookIrr = social.AddComponent<FacebookIrr>();
			panel.GoogleGSIrr = social.AddComponent<GoogleGSIrr>();
			panel.serverMess = social.AddComponent<ServerMessages>();
			panel.serverMess.messagesUrl = MessagesUrl;
			panel.GoogleGifts = Add<GoogleGifts>(social);
			GameObject ads = Obj("Ads");
			GoogleAdsIrr google = ads.AddComponent<GoogleAdsIrr>();
			google.showSmartBannerBottom = true;
			google.randomProbability = 5;
			google.showIntersticial = 120;
			google.repeatAfter = 3;
			ShowUpAds show = ads.AddComponent<ShowUpAds>();
			show.googleAds = google;
			show.unityAds = ads.AddComponent<unityAdsIrr>();
			Preview();
		}

		static void Race()
		{
			GameObject touch = Obj("TouchControls");
			// This line only works because Add filled RotatableGuiItem's texture field. Add does
			// that only when the field is null after AddComponent; otherwise the renaming
			// dereferences whatever the component put there.
			Add<RotatableGuiItem>(touch).texture.name = "SteeringWheel";
			// StopWatch finds this object by the GameController tag to reach
			// GUIManager.EndTrackTrigger, so the tag and the GUIManager component must stay
			// together.
			GameObject controller = Obj("GameController", "GameController");
			Add<GUIManager>(controller).TouchControlls = touch;
			Add<ProgressBar1>(controller);
			controller.AddComponent<Tachometer>();
			controller.AddComponent<FadeInOut>();
			GameObject cam = Obj("Main Camera", Tags.MainCamera.ToString());
			cam.AddComponent<Camera>();
			// CarCamera2 fetches SmoothFollow2 with GetComponent on its own object, so both must
			// be on the same camera object.
			cam.AddComponent<SmoothFollow2>();
			cam.AddComponent<CarCamera2>();
			GameObject start = Obj("StartPoint");
			start.transform.position = new Vector3(0, 0, 0);
			start.AddComponent<LoadCar>().Rotate = false;
			Obj("LabelEventText").AddComponent<UILabel>().enabled = false;
			// The triggers lie along +z from the start point at the origin: Timer-start at 20,
			// ShortCut1 to ShortCut3 at 100, 200 and 300, and Timer-stop at 500. A car driving
			// forward meets them in that order. StopWatch matches the exact names "Timer-start"
			// and "Timer-stop".
			Zone("Timer-start", "Untagged", 20);
			for (int i = 1; i <= 3; i++) Zone("ShortCut" + i, Tags.ShortCutCheck.ToString(), 100 * i);
			Zone("Timer-stop", "Untagged", 500);
		}

		static GameObject Car(string name)
		{
			// Tachometer finds the car by the Player tag. PositionOnTrack and Tachometer read the
			// Rigidbody added here.
			GameObject car = Obj(name, Tags.Player.ToString());
			car.AddComponent<Rigidbody>();
			car.AddComponent<Collider>();
			car.AddComponent<CountAndShowShortcuts>();
			car.AddComponent<PositionOnTrack>();
			car.AddComponent<AerodynamicResistance>();
			car.AddComponent<StopWatch>();
			// The wheels are children of the car, and the bar's wheel1 and wheel2 point at them.
			AntiRollBar bar = Child(car, "AntiRollBar").AddComponent<AntiRollBar>();
			bar.wheel1 = Child(car, "WheelLeft").AddComponent<Wheel>();
			bar.wheel2 = Child(car, "WheelRight").AddComponent<Wheel>();
			GameObject body = Child(car, "Body");
			body.tag = Tags.CarBody.ToString();
			// The paint material is named after the car, for example "FordEscortMK2Paint".
			body.AddComponent<Renderer>().sharedMaterial = new Material { name = name + "Paint" };
			return car;
		}

		static GameObject Obj(string name, string tag = "Untagged")
		{
			// Objects are untagged unless a tag is given.
			return new GameObject(name) { tag = tag };
		}

		static GameObject Child(GameObject parent, string name)
		{
			GameObject child = Obj(name);
			child.transform.parent = parent.transform;
			return child;
		}

		// A LoadCar that shows the saved car, its components off, turning; on an object tagged Car
		// where the screen looks for one.
		static LoadCar Preview(bool tagged = false)
		{
			LoadCar load = Obj("CarStand", tagged ? Tags.Car.ToString() : "Untagged").AddComponent<LoadCar>();
			load.DisableComponents = true;
			return load;
		}

		static void Zone(string name, string tag, float z)
		{
			// Every zone is a collider on the x = 0, y = 0 line, placed only by its z.
			Obj(name, tag).AddComponent<Collider>().transform.position = new Vector3(0, 0, z);
		}

		// Adds the component with each empty texture, texture array and skin field filled.
		static T Add<T>(GameObject go) where T : Component
		{
			// A field is filled only if it is still null right after AddComponent, so values the
			// component sets itself are kept.
			T c = go.AddComponent<T>();
			// A Texture2D[] field gets one blank texture per Countries name, in enum order. For a
			// field named X these are XGermany, XFrance, XIsrael, XHT and XDefault. A GUISkin gets
			// a single custom style named "PlayerRow".
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
				if (typeof(Texture).IsAssignableFrom(f.FieldType)) f.SetValue(c, Blank(f.Name));
				else if (f.FieldType == typeof(Texture2D[])) f.SetValue(c, System.Enum.GetNames(typeof(Countries)).Select(n => Blank(f.Name + n)).ToArray());
				else if (f.FieldType == typeof(GUISkin)) f.SetValue(c, new GUISkin { name = f.Name, customStyles = new[] { new GUIStyle { name = "PlayerRow" } } });
			return c;
		}

		static Texture2D Blank(string name)
		{
			// Every placeholder is 64 by 64 pixels and told apart only by its name.
			return new Texture2D(64, 64) { name = name };
		}
	}
}
