/*
 * Fetches a message record from messagesUrl once at start if the device has a network connection,
 * and schedules it as a local Android notification. The parsed JSON reply is kept in MessageText.
 * The id of the last scheduled message is kept in PlayerPrefsLogic, so a message whose id matches
 * the stored one is not scheduled again.
 */
using UnityEngine;
using System.Collections;
using System.Net;

public class ServerMessages : MonoBehaviour
{
	
	private System.Collections.IDictionary messageText;

	// The message server asked at start.
	public string messagesUrl = "http://messages.example/services/irrMessenger.php?cc=CLIENT_CODE_PLACEHOLDER";
	
	public System.Collections.IDictionary MessageText {
		get { return messageText; }
		set { messageText = value; }
	}
	
	// Use this for initialization
	private void Start ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			StartCoroutine (getMessageFromWeb ());
		}
	}
	
	IEnumerator getMessageFromWeb ()
	{
		string messageId = PlayerPrefsLogic.GetString (PlayerPrefsLogic.MessageId);
		using (WebClient client = new WebClient ()) {
			client.Encoding = System.Text.Encoding.UTF8;
			// Downloads in the background; the game goes on while the coroutine waits for it.
			DownloadStringCompletedEventArgs response = null;
			client.DownloadStringCompleted += (sender, e) => response = e;
			client.DownloadStringAsync (new System.Uri (messagesUrl));
			while (response == null)
				yield return null;
			messageText = ANMiniJSON.Json.Deserialize (response.Result) as System.Collections.IDictionary;
		}
		
		// Expects two-digit day, month, hour, minute and second, a four-digit year, and literal
		// dots, a space and colons as separators.
		var formatString = "dd'.'MM'.'yyyy' 'HH':'mm':'ss";
		System.DateTime DateFrom = System.DateTime.ParseExact (messageText ["dateFrom"].ToString (), formatString, null);
		System.DateTime DateTo = System.DateTime.ParseExact (messageText ["dateTo"].ToString (), formatString, null);
		if (DateFrom < System.DateTime.Now) {
			// A message qualifies once dateFrom has passed and dateTo is later than twelve hours
			// ago. The title and text keys take the current language name as a suffix, and the
			// notification is delayed 86400 seconds, which is one day.
			if (DateTo > System.DateTime.Now.AddHours (-12) && messageId != messageText ["id"].ToString ()) {
				StartCoroutine (pushNotification (System.Convert.ToString (messageText ["title_" + I2.Loc.LocalizationManager.CurrentLanguage]), System.Convert.ToString (messageText ["message_" + I2.Loc.LocalizationManager.CurrentLanguage]), 60 * 60 * 24));
				PlayerPrefsLogic.SetString (PlayerPrefsLogic.MessageId, messageText ["id"].ToString ());
			}
		}
		yield return null;
	}
	
	IEnumerator pushNotification (string title, string message, int delayTime)
	{
		yield return AndroidNotificationManager.instance.ScheduleLocalNotification (title, message, delayTime);
	}
}
