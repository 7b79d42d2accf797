/*
 * Shows an ad after each IntervalToShowUp seconds of online time, choosing the ad network either
 * at random or by taking turns in fixed batches.
 */
using UnityEngine;

public class ShowUpAds : MonoBehaviour {
	public int IntervalToShowUp = 20;
	public bool random;
	public int showGoogleAdsRatio = 1;
	public int showUnityAdsRatio = 1;

	public GoogleAdsIrr googleAds;
	public unityAdsIrr unityAds;

	int googleIter = 0;
	int unityIter = 0;
	float showTimer = 0;

	// Use this for initialization
	void Start () {
		if (googleAds == null || unityAds == null) {
			Debug.LogError("Both or one of ads is null");
		}
	}

	// Update is called once per frame
	void Update () {
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			// Time builds up only while the device is online, and an interval of 0 stops ads
			// entirely.
			if (IntervalToShowUp != 0 && showTimer > IntervalToShowUp) {
				if (random)
					ShowAdsRandom();
				else
					ShowAds();
				showTimer = 0;
			}
			else
				showTimer += Time.deltaTime;
		}
	}

	void ShowAdsRandom () {
		// Range with int arguments excludes the upper bound, so r is 1 or 2, each equally likely.
		int r = Random.Range (1, 3);
		if (r == 1) {
			unityAds.ShowAds();
		}
		else
		{
			googleAds.ShowAds();
		}
	}
	void ShowAds() {
		// With ratios 2 and 1, successive calls show unity, unity, google, and then repeat,
		// because finishing one batch resets the other network's counter.
		if (showUnityAdsRatio > unityIter) {
			unityAds.ShowAds();
			unityIter++;
			Debug.Log("unityAds");
			if (showUnityAdsRatio == unityIter)
				googleIter = 0;
		}
		else if (showGoogleAdsRatio > googleIter) {
			googleAds.ShowAds();
			googleIter++;
			Debug.Log("googleAds");
			if (showGoogleAdsRatio == googleIter)
				unityIter = 0;
		}
	}
}
