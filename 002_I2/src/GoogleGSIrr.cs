using UnityEngine;

/// <summary>
/// Google Play games for the social panel, as FacebookIrr is for Facebook: connect or disconnect,
/// and the achievements view.
/// </summary>
public class GoogleGSIrr : MonoBehaviour {

    private string buttonText = "Connect";

    public string ButtonText {
        get { return buttonText; }
        set { buttonText = value; }
    }

    void Start() {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED) {
            buttonText = "Disconnect";
        }
    }

    public void ConnectButtonPress() {
        if (buttonText == "Connect") {
            GooglePlayConnection.instance.connect();
            buttonText = "Disconnect";
        } else {
            GooglePlayConnection.instance.disconnect();
            buttonText = "Connect";
        }
    }

    public void showAchievements() {
        SA_Singleton<GooglePlayManager>.instance.showAchievementsUI();
    }
}
