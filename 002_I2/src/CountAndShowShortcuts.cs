/*
 * Counts shortcut checkpoints the car drives through, adds an "X" to the event label for each one,
 * and hides the label again 150 frames after the last hit. When the car reaches the object named
 * Timer-stop, a run with at least three shortcuts earns a one-time reward for the current country
 * and track: two achievement increments, 1500 points, and a showShortcuts message to the game
 * controller.
 */
using UnityEngine;

public class CountAndShowShortcuts : MonoBehaviour {

    private int shortCutsIter = 0;
    private GameObject ShortCutLabel;
    private UILabel uil;
    private int showTime = 0;
    private string trackName;
    private string countryName;
    private GameObject GameController;

    public int ShortCutsIter {
        get { return shortCutsIter; }
        set { shortCutsIter = value; }
    }

    void Start() {
        ShortCutLabel = GameObject.Find("LabelEventText");
        if (ShortCutLabel) {
            uil = ShortCutLabel.GetComponent<UILabel>();
        }

        GameController = GameObject.FindGameObjectWithTag("GameController");
        trackName = PlayerPrefsLogic.GetTrackName();
        countryName = PlayerPrefsLogic.GetCountryName();
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == Tags.ShortCutCheck.ToString()) {
            showTime = 0;
            // Disabling the trigger collider means each checkpoint counts only once, however often
            // the car re-enters it.
            other.enabled = false;
            if (uil) {
                uil.enabled = true;
                uil.text += "X";
            }
            shortCutsIter++;
        }

        if (other.name == "Timer-stop") {
            GooglePlayConnection.instance.connect();
            string P = PlayerPrefsLogic.getShortcutsPPName(countryName, trackName);
            int won_points = 1500;
            // The saved flag P becomes 1 once this country and track has paid out, so later
            // finishes grant nothing. For example, 4 shortcuts on a fresh track pays and adds 4 to
            // the achievement, while 2 shortcuts never pays.
            if (PlayerPrefsLogic.GetInt(P) != 1 && shortCutsIter >= 3) {

                GooglePlayManager.instance.incrementAchievement("achievement_" + countryName + trackName + "_shortcuts", shortCutsIter);
                GooglePlayManager.instance.incrementAchievement("achievement_finish_track", 1);
                PlayerPrefsLogic.addPlayerPoints(won_points);

                if (GameController != null) {
                    GameController.SendMessage("showShortcuts", won_points);
                }
                PlayerPrefsLogic.SetInt(P, 1);
            }
        }
    }

    void Update() {
        if (uil && uil.enabled) {
            showTime++;
            if (showTime >= 150) {
                uil.enabled = false;
                showTime = 0;
            }
        } else
            showTime = 0;
    }
}
