// Stand-in for the Unity Ads service (UnityEngine.Advertisements), an ad service: initialising
// makes it ready from the next frame on while the device is online, showing an ad is printed.
// Not the service; see README.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; internal set; }
		static int readyFrame;
		public static bool allowPrecache { get; set; }

		public static void Initialize(string appId, bool testMode)
		{
			Host.Print("UnityAds: initialized " + appId);
			isInitialized = true;
			readyFrame = Host.frame + 1;
		}

		public static bool isReady() { return isInitialized && Host.frame >= readyFrame && Application.internetReachability != NetworkReachability.NotReachable; }
		public static void Show() { Host.Print("UnityAds: ad shown"); }
	}
}
