/*
 * Sets up AdMob ads through the shared AndroidAdMobController instance, but only if the network is
 * reachable at Start. Setup passes the controller the ad unit IDs and targeting, then creates the
 * banners chosen by the inspector flags. It then may start an interstitial, either by a random
 * draw or by a launch counter kept in PlayerPrefsLogic. Separately, Update starts an interstitial
 * each time showIntersticial seconds of online play accumulate.
 */
using UnityEngine;
using System.Collections;

public class GoogleAdsIrr : MonoBehaviour
{
    private const string MY_BANNERS_AD_UNIT_ID = "YOUR_BANNER_AD_UNIT_ID";
    public string MY_INTERSTISIALS_AD_UNIT_ID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    
    private GoogleMobileAdBanner banner;
    private GoogleMobileAdBanner smartBanner;

    public bool showSmartBannerTop;
    public bool showSmartBannerBottom;
    public bool showBannerBottomMiddle;
    public bool showBannerTopMiddle;
    public bool showBannerBottomLeft;
    public bool showBannerBottomRight;
    
    /// <summary>
    /// Upper bound for the random interstitial draw at setup; 0 or less disables it.
    /// </summary>
    public int randomProbability;
    /// <summary>
    /// Interval in seconds for the timed interstitial in Update; 1 or less turns the timer off.
    /// </summary>
    public int showIntersticial;
	private int repeatAfterIter;
	/// <summary>
	/// Number of online launches skipped between counter-driven interstitials; 0 or less disables
	/// the counter.
	/// </summary>
	public int repeatAfter;
	
    private float timer ;
    private bool isInterstisialsAdReady;
    public bool IsInterstisialsAdReady { get { return isInterstisialsAdReady; } set { isInterstisialsAdReady = value; } }
    // Use this for initialization
    void Start()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            StartGoogleAds();
        }

    }

    private void StartGoogleAds()
    {
        AndroidAdMobController.instance.Init(MY_BANNERS_AD_UNIT_ID);
        AndroidAdMobController.instance.SetInterstisialsUnitID(MY_INTERSTISIALS_AD_UNIT_ID);

        AndroidAdMobController.instance.SetGender(GoogleGender.Unknown);
        AndroidAdMobController.instance.AddKeyword("game");
        AndroidAdMobController.instance.TagForChildDirectedTreatment(false);
       
        if (showSmartBannerTop)
        {
            smartTOP();
        }
        if (showSmartBannerBottom)
        {
            smartBottom();
        }
        if (showBannerBottomMiddle)
        {
            // Each Create call overwrites banner, so bannerShow right after shows the one just
            // made; with several flags set, banner ends up holding the last one created.
            CreateBannerBottomCenter();
            bannerShow();
        }
        if (showBannerTopMiddle)
        {
            CreateBannerUpperCenter();
            bannerShow();
        }
        if (showBannerBottomLeft)
        {
			CreateBannerBottomLeft();
			bannerShow();
        }
        if (showBannerBottomRight)
        {
			CreateBannerBottomRight();
			bannerShow();
        }

        ShowIntersticialRandom(randomProbability);

		repeateAfterIterations(repeatAfter);
    }


	/// <summary>
	/// The counter persists across launches: below repeat it is incremented and saved, otherwise an
	/// interstitial starts and it resets to 0. With repeat 3 it goes 0→1→2→3 over three launches,
	/// and the fourth launch shows the ad.
	/// </summary>
	private void repeateAfterIterations(int repeat)
	{
		if(repeat>0)
		{
			repeatAfterIter=PlayerPrefsLogic.GetInt("repeatAfterGoogleAds");
			
			if(repeat<=repeatAfterIter)
			{
				ShowAds();
				PlayerPrefsLogic.SetInt("repeatAfterGoogleAds",0);
				Debug.Log("Showing Googleads"+repeatAfterIter);
			}
			else
			{
				repeatAfterIter++;
				PlayerPrefsLogic.SetInt("repeatAfterGoogleAds",repeatAfterIter);
				Debug.Log("Dont Showing Googleads"+repeatAfterIter);
			}
		}
	}

    void Update()
    {
        // Time only accumulates while online; with showIntersticial 30, the first frame after
        // timer passes 30 seconds starts an interstitial and timer restarts from 0.
        if (Application.internetReachability != NetworkReachability.NotReachable && showIntersticial > 1)
        {
            timer += Time.deltaTime;

            if (showIntersticial < timer)
            {
                ShowAds();
                timer = 0;
            }
        }

    }




    public void ShowAds()
    {
        StartInterstitialAd();
    }






    public void ShowIntersticialRandom(int NumAmount)
    {

        // Integer Random.Range excludes its upper bound, so it draws 1 to NumAmount-1: with 5, the
        // chance of drawing 2 is 1 in 4, and with 2 or less it never yields 2.
        if (NumAmount > 0 && Application.internetReachability != NetworkReachability.NotReachable && Random.Range(1, NumAmount) == 2)
        {
            ShowAds();
            Debug.Log("---------------show intersticial----------------");
        }



    }




    #region Ads Functions
    void StartInterstitialAd()
    {
        AndroidAdMobController.instance.StartInterstitialAd();
    }
    void LoadInterstitialAd()
    {
        AndroidAdMobController.instance.LoadInterstitialAd();
    }

    void ShowInterstitialAd()
    {
        AndroidAdMobController.instance.ShowInterstitialAd();
    }



    void CreateBannerCustomPos()
    {
        banner = AndroidAdMobController.instance.CreateAdBanner(300, 100, GADBannerSize.BANNER);
    }

    void CreateBannerUpperLeft()
    {
        banner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperLeft, GADBannerSize.BANNER);
    }

    void CreateBannerUpperCenter()
    {
        banner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
    }

    void CreateBannerBottomLeft()
    {
        banner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerLeft, GADBannerSize.BANNER);
    }

    void CreateBannerBottomCenter()
    {
        banner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.BANNER);
    }

    void CreateBannerBottomRight()
    {
        banner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerRight, GADBannerSize.BANNER);
    }

    void bannerHide()
    {
        banner.Hide();
    }

    void bannerShow()
    {
        banner.Show();
    }

    void bannerRefresh()
    {
        banner.Refresh();
    }

    IEnumerator bannerDestroy()
    {
        AndroidAdMobController.instance.DestroyBanner(banner.id);
        banner = null;
        return null;
    }

    void changePostToMiddle()
    {
        banner.SetBannerPosition(TextAnchor.MiddleCenter);
    }

    void smartTOP()
    {
        smartBanner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.SMART_BANNER);
    }

    void smartBottom()
    {
        smartBanner = AndroidAdMobController.instance.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
    }

    /// <summary>
    /// On the loaded event it marks the ad ready, shows it, and unregisters itself, so later loads
    /// do not re-run this handler.
    /// </summary>
    void OnInterstisialsLoaded()
    {
        isInterstisialsAdReady = true;
        ShowInterstitialAd();
        Debug.Log("---------------EVENT - show intersticial was called----------------");

        AndroidAdMobController.instance.removeEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
    }
    /// <summary>
    /// Clears the ready flag once the interstitial opens and unregisters itself in the same way.
    /// </summary>
    void OnInterstisialsOpen()
    {
        isInterstisialsAdReady = false;
        AndroidAdMobController.instance.removeEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
    }
    #endregion

}
