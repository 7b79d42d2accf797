// Stand-in for the Android Native plugin (ads, Facebook sign-in and sharing, Google Play games,
// toasts, dialogs, notifications) and its event dispatcher (UnionAssets.FLE). These are device
// and service parts: each prints what it was asked and answers as the service would, on a later
// frame, so a handler added after the call still hears it. A dialog waits for the host's answer
// (AndroidDialog.Answer); game requests from other players arrive when the host says so
// (GooglePlayManager.ReceiveGameRequests). Not the plugin; see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnionAssets.FLE;
using UnityEngine;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public string name;
		public object data;
		public object dispatcher;
	}

	public class EventDispatcher : MonoBehaviour
	{
		readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		List<Delegate> List(string name)
		{
			List<Delegate> list;
			if (!listeners.TryGetValue(name, out list)) listeners[name] = list = new List<Delegate>();
			return list;
		}

		public void addEventListener(string name, Action<CEvent> listener) { List(name).Add(listener); }
		public void addEventListener(string name, Action listener) { List(name).Add(listener); }
		public void removeEventListener(string name, Action<CEvent> listener) { List(name).Remove(listener); }
		public void removeEventListener(string name, Action listener) { List(name).Remove(listener); }

		public void dispatch(string name, object data)
		{
			var e = new CEvent { name = name, data = data, dispatcher = this };
			foreach (Delegate d in List(name).ToList())
				if (d is Action) ((Action)d)();
				else ((Action<CEvent>)d)(e);
		}
	}
}

namespace ANMiniJSON
{
	public static class Json
	{
		/// <summary>Dictionaries, lists, strings, numbers (long or double), booleans and null.</summary>
		public static object Deserialize(string json)
		{
			try { using (JsonDocument doc = JsonDocument.Parse(json)) return Value(doc.RootElement); }
			catch (JsonException) { return null; }
		}

		static object Value(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value));
				case JsonValueKind.Array: return e.EnumerateArray().Select(Value).ToList();
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}

public abstract class SA_Singleton<T> : EventDispatcher where T : MonoBehaviour
{
	static UnityEngine.Object made;

	public static T instance
	{
		get
		{
			if (!made)
			{
				var go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				made = go.AddComponent<T>();
			}
			return (T)made;
		}
	}

	public static bool HasInstance { get { return made; } }

	protected void Later(Action answer) { StartCoroutine(Answer(answer)); }

	IEnumerator Answer(Action answer)
	{
		yield return null;
		answer();
	}
}

public static class AndroidToast
{
	public static void ShowToastNotification(string text) { Host.Print("Toast: " + text); }
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string subject) { Host.Print("Share: " + caption + " | " + message); }
}

public enum AndroidDialogResult { YES, NO }

public class AndroidDialog : EventDispatcher
{
	static AndroidDialog open;

	public static AndroidDialog Create(string title, string message)
	{
		Host.Print("Dialog: " + title + " | " + message + " (answer yes or no)");
		return open = new GameObject("AndroidDialog").AddComponent<AndroidDialog>();
	}

	/// <summary>The player answers the open dialog; false when none is open.</summary>
	public static bool Answer(bool yes)
	{
		AndroidDialog dialog = open;
		open = null;
		if (!dialog) return false;
		dialog.dispatch("complete", yes ? AndroidDialogResult.YES : AndroidDialogResult.NO);
		Destroy(dialog.gameObject);
		return true;
	}
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	int last;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		Host.Print("Notification in " + seconds + " s: " + title + " | " + message);
		return ++last;
	}
}

public enum GoogleGender { Unknown }
public enum GADBannerSize { BANNER, SMART_BANNER }

public class GoogleMobileAdBanner
{
	public int id;
	internal string place;
	public void Show() { Host.Print("AdMob: banner " + id + " shown " + place); }
	public void Hide() { Host.Print("AdMob: banner " + id + " hidden"); }
	public void Refresh() { Host.Print("AdMob: banner " + id + " refreshed"); }
	public void SetBannerPosition(TextAnchor anchor) { place = anchor.ToString(); }
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	int banners;

	public void Init(string bannersUnitId) { Host.Print("AdMob: init " + bannersUnitId); }
	/// <summary>
	/// These four setters ignore their arguments here, while the plugin passes them on to the
	/// native AdMob setup.
	/// </summary>
	public void SetInterstisialsUnitID(string id) { }
	public void SetGender(GoogleGender gender) { }
	public void AddKeyword(string keyword) { }
	public void TagForChildDirectedTreatment(bool tag) { }

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return Banner(anchor + " " + size);
	}

	GoogleMobileAdBanner Banner(string place)
	{
		Host.Print("AdMob: banner " + (++banners) + " created at " + place);
		return new GoogleMobileAdBanner { id = banners, place = place };
	}

	public GoogleMobileAdBanner CreateAdBanner(int x, int y, GADBannerSize size)
	{
		return Banner(x + "," + y + " " + size);
	}

	public void DestroyBanner(int id) { Host.Print("AdMob: banner " + id + " destroyed"); }
	public void StartInterstitialAd() { Host.Print("AdMob: interstitial shown"); }
	public void LoadInterstitialAd() { Host.Print("AdMob: interstitial loaded"); }
	public void ShowInterstitialAd() { Host.Print("AdMob: interstitial shown"); }
}

public class FBResult
{
	public FBResult(string text, string error) { Text = text; Error = error; }
	public string Text { get; private set; }
	public string Error { get; private set; }
}

public class SPFacebook : SA_Singleton<SPFacebook>
{
	public event Action OnInitCompleteAction;
	public event Action<FBResult> OnAuthCompleteAction;
	public event Action<FBResult> OnPostingCompleteAction;
	public bool IsLoggedIn { get; private set; }
	/// <summary>
	/// Once logged in, UserId here is the fixed text "me"; the plugin gives the signed-in user's
	/// Facebook id.
	/// </summary>
	public string UserId { get { return IsLoggedIn ? "me" : ""; } }

	public void Init() { Later(() => { if (OnInitCompleteAction != null) OnInitCompleteAction(); }); }

	public void Login(string scopes)
	{
		Host.Print("Facebook: login asked for " + scopes);
		Later(() =>
		{
			IsLoggedIn = true;
			if (OnAuthCompleteAction != null) OnAuthCompleteAction(new FBResult("{\"is_logged_in\":true}", null));
		});
	}

	public void Logout() { IsLoggedIn = false; Host.Print("Facebook: logged out"); }
	/// <summary>
	/// Both likes loads do nothing here, so no likes result ever arrives; the plugin requests them
	/// from Facebook.
	/// </summary>
	public void LoadCurrentUserLikes() { }
	public void LoadLikes(string userId) { }
	public void AppRequest(string message) { Host.Print("Facebook: app request " + message); }

	public void Post(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string actionName, string actionLink, string reference)
	{
		Host.Print("Facebook: post " + linkName + " | " + link);
		Later(() =>
		{
			FBResult result = IsLoggedIn ? new FBResult("{\"id\":\"post\"}", null) : new FBResult("", "not logged in");
			if (OnPostingCompleteAction != null) OnPostingCompleteAction(result);
		});
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	GPConnectionState current;

	public static GPConnectionState state { get { return HasInstance ? instance.current : GPConnectionState.STATE_DISCONNECTED; } }

	public void connect()
	{
		if (current != GPConnectionState.STATE_DISCONNECTED) return;
		Host.Print("GooglePlay: connecting");
		current = GPConnectionState.STATE_CONNECTING;
		Later(() => current = GPConnectionState.STATE_CONNECTED);
	}

	public void disconnect() { Host.Print("GooglePlay: disconnected"); current = GPConnectionState.STATE_DISCONNECTED; }
}

public enum GPGameRequestType { TYPE_GIFT }
public enum GP_GamesActivityResultCodes { RESULT_OK, RESULT_CANCELED, RESULT_FAILED }

public class GPGameRequest
{
	public string id;
}

public class GooglePlayGiftRequestResult
{
	public GP_GamesActivityResultCodes code;
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static event Action<List<GPGameRequest>> ActionPendingGameRequestsDetected;
	public static event Action<List<GPGameRequest>> ActionGameRequestsAccepted;
	readonly List<GPGameRequest> pending = new List<GPGameRequest>();

	public void incrementAchievement(string id, int steps) { Host.Print("GooglePlay: achievement " + id + " +" + steps); }
	public void showAchievementsUI() { Host.Print("GooglePlay: achievements shown"); }
	public void showLeaderBoardsUI() { Host.Print("GooglePlay: leaderboards shown"); }

	public void SendGiftRequest(GPGameRequestType type, int ttl, Texture2D icon, string description, string payload)
	{
		Host.Print("GooglePlay: gift request " + description);
		Later(() => dispatch("send_gift_result_received", new GooglePlayGiftRequestResult { code = GP_GamesActivityResultCodes.RESULT_OK }));
	}

	/// <summary>Game requests (gifts) from other players arrive.</summary>
	public static void ReceiveGameRequests(int count)
	{
		for (int i = 0; i < count; i++) instance.pending.Add(new GPGameRequest { id = "request" + (instance.pending.Count + 1) });
		if (ActionPendingGameRequestsDetected != null) ActionPendingGameRequestsDetected(instance.pending.ToList());
	}

	public void ShowRequestsAccepDialog()
	{
		Host.Print("GooglePlay: game requests shown, " + pending.Count + " accepted");
		List<GPGameRequest> accepted = pending.ToList();
		pending.Clear();
		Later(() => { if (ActionGameRequestsAccepted != null) ActionGameRequestsAccepted(accepted); });
	}
}

public class AN_PlusButton { }
