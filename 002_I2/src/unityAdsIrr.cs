using UnityEngine;
using UnityEngine.Advertisements;

public class unityAdsIrr : MonoBehaviour {
	float showTimer;
	int repeatAfterIter;

	public int IntervalToShow = 20; // 60sec = 1 minute
	public int repeatAfter = 6; //показывать каждые 6 запусков

	// Use this for initialization
	void Start () {
		if (Advertisement.isSupported) {
			if (Advertisement.isInitialized) {
				Debug.Log ("Advertisement is already initialized");
			} else {
				Advertisement.allowPrecache = true;
				// you can omit the delayInitialization argument if
				// you don't need it to be false.
				Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
			}
			showRepeatedVideo();
		} else {
			Debug.Log("Platform not supported");
		}
	}

	private void showRepeatedVideo() {
		repeatAfterIter = PlayerPrefsLogic.GetInt ("repeatAfterUnityAds");
		// Counter is stored across launches. With repeatAfter 6 and a stored 0, launches one to
		// six count up to 6, and the seventh shows an ad and resets to 0. While no ad is ready yet
		// the launch is counted, so the next one shows it.
		if (repeatAfterIter != 0 &&  repeatAfter <= repeatAfterIter && Advertisement.isReady()) {
			ShowAds();
			PlayerPrefsLogic.SetInt ("repeatAfterUnityAds", 0);
			Debug.Log ("Showing UnityAds" + repeatAfterIter);
		} else {
			repeatAfterIter = repeatAfterIter + 1;
			PlayerPrefsLogic.SetInt ("repeatAfterUnityAds", repeatAfterIter);
			Debug.Log ("Dont Showing UnityAds" + repeatAfterIter);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Timer ads run only when launch counting is off (repeatAfter 0). IntervalToShow is in
		// seconds.
		if (repeatAfter == 0 && IntervalToShow != 0) {
			if (showTimer > IntervalToShow) {
				ShowAds ();
				Debug.Log ("Update Showing ads");
				// Resets even when no ad was ready.
				showTimer = 0;
			} else {
				showTimer += Time.deltaTime;
			}
		}
	}
	
	public void ShowAds() {
		if (Advertisement.isReady()) {
			Advertisement.Show ();
		}
	}
}
