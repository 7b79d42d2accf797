/*
 * Fills in default player prefs, writing each value only when its key is empty or missing so that
 * existing choices are kept. The defaults are accelerometer controls, the driver name Guest, car
 * 0, the first sponsor texture for car 0, accelerator sensitivity 3 and the default country. It
 * runs in Awake, so the values exist before other scripts read them in Start.
 */
using UnityEngine;
using System.Collections.Generic;


public class FirstTimePlayerPrefsSet : MonoBehaviour {

    void Awake() {
        string nameString = PlayerPrefsLogic.GetString(PlayerPrefsLogic.PlayerControl);
        if (nameString == string.Empty) {
            PlayerPrefsLogic.SetString(PlayerPrefsLogic.PlayerControl, PlayerControls.Accelerometer.ToString());
        }

        nameString = PlayerPrefsLogic.GetString(PlayerPrefsLogic.DriverName);
        if (nameString == string.Empty) {
            PlayerPrefsLogic.SetString(PlayerPrefsLogic.DriverName, "Guest");
        }

        int? carType = PlayerPrefsLogic.GetInt(PlayerPrefsLogic.Car);
        if (carType == null) {
            PlayerPrefsLogic.SetInt(PlayerPrefsLogic.Car, 0);
        }

        nameString = PlayerPrefsLogic.GetString(((CarList)0).ToString() + "BodyTexture");
        if (nameString == string.Empty) {
            Dictionary<string, int[]> freeSponsors = SponsorsAndPartsLogic.GetSponsors(0);
            PlayerPrefsLogic.SetString(((CarList)0).ToString() + "BodyTexture", getFirstSponsorTexture(freeSponsors));
        }

        if (!PlayerPrefsLogic.HasKey(PlayerPrefsLogic.AcceleratorSensitivity)) {
            PlayerPrefsLogic.SetFloat(PlayerPrefsLogic.AcceleratorSensitivity, 3f);
        }

        nameString = PlayerPrefsLogic.GetString(PlayerPrefsNames.Country.ToString());
        if (nameString == string.Empty) {
            PlayerPrefsLogic.SetString(PlayerPrefsNames.Country.ToString(), Countries.Default.ToString());
        }
    }

    /// <summary>
    /// Returns the first key the dictionary enumerates, or an empty string when there are no
    /// sponsors. The order follows dictionary enumeration, not any sorting.
    /// </summary>
    string getFirstSponsorTexture(Dictionary<string, int[]> SponsorsSet) {
        foreach (string key in SponsorsSet.Keys) {
            return key;
        }
        return string.Empty;
    }
}
