/*
 * Wraps a Facebook plugin singleton for the menu. It initializes the plugin on Awake when the
 * device has network access, toggles login and logout through one Connect button whose caption is
 * kept in ButtonText, and offers page liking, app requests and a feed post. Login state is held in
 * static flags, so every instance shares it; the plugin's init and auth callbacks set it and
 * LogOut clears it. A completed post that was not cancelled pays 1000 points, up to 40 rewarded
 * posts counted in player prefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;
using ANMiniJSON;
using System;

public class FacebookIrr : MonoBehaviour {

    private string CHECKED_PAGE_ID = "000000000000000";
    private static bool IsUserInfoLoaded = false;

    private string buttonText = "Connect";


    /// <summary>
    /// Static, so a login recorded by one instance is seen by the next. OnInit and OnAuth set it,
    /// and only LogOut clears it.
    /// </summary>
    private static bool IsAuntificated = false;

    public string ButtonText {
        get { return buttonText; }
        set { buttonText = value; }
    }

    private void Awake() {
        if (Application.internetReachability != NetworkReachability.NotReachable) {
            startFBIrr();
        }

    }

    public void startFBIrr() {

        SA_Singleton<SPFacebook>.instance.Init();
        SA_Singleton<SPFacebook>.instance.OnInitCompleteAction += OnInit;
        SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction += new Action<FBResult>(OnAuth);

        SA_Singleton<SPFacebook>.instance.LoadCurrentUserLikes();

    }

    private void OnDestroy() {
        // The singleton outlives this component, so its handlers leave with it.
        if (SA_Singleton<SPFacebook>.HasInstance) {
            SA_Singleton<SPFacebook>.instance.OnInitCompleteAction -= OnInit;
            SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction -= OnAuth;
            SA_Singleton<SPFacebook>.instance.OnPostingCompleteAction -= OnPostingCompleteAction;
        }
    }

    public void LikePage() {
        Application.OpenURL("https://www.facebook.com/pages/ExampleStudio/000000000000000");
    }

    public void Connect() {
        if (!IsAuntificated) {

            SA_Singleton<SPFacebook>.instance.Login("email,publish_actions");

            AndroidToast.ShowToastNotification("Logging in");
            SA_Singleton<SPFacebook>.instance.LoadLikes(SA_Singleton<SPFacebook>.instance.UserId);

            // The caption changes here without waiting for OnAuth, which updates only the static
            // flag.
            buttonText = "Disconnect";
        } else {
            LogOut();
            AndroidToast.ShowToastNotification("Logging out");
            buttonText = "Connect";

        }
    }

    private void LogOut() {
        IsUserInfoLoaded = false;
        IsAuntificated = false;
        SA_Singleton<SPFacebook>.instance.Logout();
    }

    public void PostMessage() {


        SA_Singleton<SPFacebook>.instance.Post(string.Empty,
                                               "https://play.google.com/store/apps/details?id=com.example.irr",
                                               "International Rallye Race",
                                               "Race with your friends.",
                                               "Do you want to race?",
                                               "http://irr.studio.example/images/LogoWebFB.png",
                                               string.Empty,
                                               string.Empty,
                                               string.Empty);

        // This handler detaches itself on each call, so every post registers it afresh and each
        // result pays out once.
        SA_Singleton<SPFacebook>.instance.OnPostingCompleteAction += OnPostingCompleteAction;

    }

    private void OnPostingCompleteAction(FBResult result) {
        SA_Singleton<SPFacebook>.instance.OnPostingCompleteAction -= OnPostingCompleteAction;

        int isUserPost = 0;
        if (result.Error == null) {
            Debug.Log(result.Text);
            IDictionary dict = Json.Deserialize(result.Text) as IDictionary;
            isUserPost = PlayerPrefsLogic.GetInt("isUserPostIrr");

            // Rewards stop at 40 posts: with 39 stored, a successful post saves 40 and pays; with
            // 40 stored, nothing is paid.
            if (isUserPost < 40) {
                // A missing cancelled key, or any value other than True, counts as a real post.
                if (dict["cancelled"] == null || dict["cancelled"].ToString() != "True") {

                    isUserPost++;
                    PlayerPrefsLogic.SetInt("isUserPostIrr", isUserPost);
                    PlayerPrefsLogic.addPlayerPoints(1000);
                    AndroidToast.ShowToastNotification("Bonus 1000 " + ScriptLocalization.Get("Points"));

                }
            }

        } else {
            AndroidToast.ShowToastNotification(ScriptLocalization.Get("PleaseLogin"));
        }
    }

    public void AppRequest() {
        SA_Singleton<SPFacebook>.instance.AppRequest("Come and play IRR!");
    }

    /// <summary>
    /// Restores the flag and caption when the plugin reports an existing login after
    /// initialization.
    /// </summary>
    void OnInit() {
        if (SA_Singleton<SPFacebook>.instance.IsLoggedIn) {
            IsAuntificated = true;
            buttonText = "Disconnect";
        } else {
            buttonText = "Connect";
        }
    }

    void OnAuth(FBResult result) {
        if (SA_Singleton<SPFacebook>.instance.IsLoggedIn) {
            IsAuntificated = true;
            Debug.Log("user Login -> true");
        } else {
            Debug.Log("Failed to log in");
        }
    }
}
