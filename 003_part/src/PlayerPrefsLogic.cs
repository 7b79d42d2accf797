/*
 * Holds the reference GUI resolution and the key names under which game state is saved, and routes
 * every save and load through CryptoPlayerPrefs or, for arrays, through CryptoPlayerPrefsX and
 * PlayerPrefsX. Some keys are built at run time: the selected country picks the track key, the
 * track picks the reward key, and country plus track pick the shortcuts key. The counter helpers
 * read, add and write back under one key, so each call builds on the last saved total.
 */
using UnityEngine;

public class PlayerPrefsLogic : MonoBehaviour
{
    public static int GuiFadeDepth = 20;
    /// <summary>
    /// These are the reference screen dimensions: GUITemplate positions its widgets in these units,
    /// and RecalculateMatrix divides the real screen size by them.
    /// </summary>
    public static float OriginalWidth = 1280;
    public static float OriginalHeight = 720;

    //These strings are used to write the Player preferences in the disk let's make them static
    //and call them always thgouth this class
    public static string PlayerPoints = "PlayerPoints";
    public static string PlayerGifts = "PlayerGifts";

    public static string PlayerControl = "PlayerControl";
    public static string AcceleratorSensitivity = "AcceleratorSensitivity";
    public static string isGhost = "isGhost";

    public static string DriverName = "DriverName";
    public static string DriverTeam = "DriverTeam";
    public static string Language = "Language";
    public static string MessageId = "MessageId";
    public static string isRated = "isRated";
    public static string isGoogleGSLoginCanceled = "isGoogleGSLoginCanceled";

    public static string CameraPos = "CameraPos";
    public static string IsGetGooglePlusPoints = "IsGetGooglePlusPoints";
    public static string CurrentLevel = "CurrentLevel";
    public static string NextLevel = "NextLevel";
    public static string DisplayUnits = "DisplayUnits";

    public static string Car = "Car";
    public static string Ghost = "Ghost";
    public static string Sponsor = "Sponsor";

    public static string SettingsControls = "SettingsControls";
    public static string SettingsVolumeEngine = "SettingsVolumeEngine";
    public static string SettingsVolumeMusic = "SettingsVolumeMusic";
    public static string SettingsVolume = "SettingsVolume";
    public static string SettingsGraphicLevel = "SettingsGraphicLevel";

    public static void Loading(string nextLevel)
    {
        // The target is saved before the Loading scene opens, so code in that scene can read it
        // back under NextLevel.
        SetString(NextLevel, nextLevel);
        Application.LoadLevel("Loading");
    }

    public static string GetTrackName()
    {
        // The track is looked up under a key built from the selected country plus "SelectedTrack",
        // as SelectTrack stores it, so each country remembers its own track.
        string countryTrackName = GetCountryName() + PlayerPrefsNames.SelectedTrack.ToString();
        return GetString(countryTrackName);
    }

    public static string GetCountryName()
    {
        // The key is the enum member's name, not its number.
        return GetString(PlayerPrefsNames.SelectedCountry.ToString());
    }

    public static string GetRewardName()
    {
        // Returns a key name made of the current track name plus Reward, not a stored value;
        // nothing is read under that key here.
        string rewardName = GetTrackName() + PlayerPrefsNames.Reward.ToString();
        return rewardName;
    }

    public static int addPlayerPoints(int points)
    {
        // This is a read-modify-write: the stored total plus points is saved and returned, and a
        // negative argument subtracts. int addition is unchecked by default, so a sum past
        // int.MaxValue wraps to a negative total.
        int ppointsBefore = GetInt(PlayerPoints);
        points += ppointsBefore;
        SetInt(PlayerPoints, points);
        return points;
    }

    public static int addGiftsAmount(int gifts)
    {
        // Follows the same pattern as addPlayerPoints, applied to the gift counter.
        int giftsBefore = GetInt(PlayerGifts);
        gifts += giftsBefore;
        SetInt(PlayerGifts, gifts);
        return gifts;
    }

    public static string getShortcutsPPName(string countryName, string trackName)
    {
        // Country A and track B give the key ABShortcuts.
        return countryName + trackName + "Shortcuts";
    }



    //---------------------------------------------------------------

    //Has Key
    public static bool HasKey(string Key)
    {
        // Uses the same crypted store as the scalar getters and setters below.
        return CryptoPlayerPrefs.HasKey(Key);
    }

    //--- Crypted ---
    //Set Player Preferences Variables
    public static void SetString(string Key, string Value)
    {
        // Scalar writes and reads go straight to CryptoPlayerPrefs; this class adds no caching or
        // defaults of its own.
        CryptoPlayerPrefs.SetString(Key, Value);
    }

    public static void SetInt(string Key, int Value)
    {
        CryptoPlayerPrefs.SetInt(Key, Value);
    }

    public static void SetFloat(string Key, float Value)
    {
        CryptoPlayerPrefs.SetFloat(Key, Value);
    }

    //Get Player Preferences Variables

    public static string GetString(string Key)
    {
        return CryptoPlayerPrefs.GetString(Key);
    }

    public static int GetInt(string Key)
    {
        return CryptoPlayerPrefs.GetInt(Key);
    }

    public static float GetFloat(string Key)
    {
        return CryptoPlayerPrefs.GetFloat(Key);
    }


    //--- Arrays crypted ---

    public static void SetXStringCrypto(string Key, string[] Value)
    {
        // Each crypted array setter pairs with the getter of the same type on CryptoPlayerPrefsX;
        // read a key back through the same class that wrote it.
        CryptoPlayerPrefsX.SetStringArray(Key, Value);
    }

    public static string[] GetXStringCrypto(string Key)
    {
        return CryptoPlayerPrefsX.GetStringArray(Key);
    }

    public static void SetXIntCrypto(string Key, int[] Value)
    {
        CryptoPlayerPrefsX.SetIntArray(Key, Value);
    }

    public static int[] GetXIntCrypto(string Key)
    {
        return CryptoPlayerPrefsX.GetIntArray(Key);
    }

    public static void SetXFloatCrypto(string Key, float[] Value)
    {
        CryptoPlayerPrefsX.SetFloatArray(Key, Value);
    }

    public static float[] GetXFloatCrypto(string Key)
    {
        return CryptoPlayerPrefsX.GetFloatArray(Key);
    }

// --- non-crypted ---

    public static void SetXString(string Key, string[] Value)
    {
        // These take the same array shapes through PlayerPrefsX instead of CryptoPlayerPrefsX.
        PlayerPrefsX.SetStringArray(Key, Value);
    }

    public static string[] GetXString(string Key)
    {
        return PlayerPrefsX.GetStringArray(Key);
    }

    public static void SetXInt(string Key, int[] Value)
    {
        PlayerPrefsX.SetIntArray(Key, Value);
    }

    public static int[] GetXInt(string Key)
    {
        return PlayerPrefsX.GetIntArray(Key);
    }

    public static void SetXFloat(string Key, float[] Value)
    {
        PlayerPrefsX.SetFloatArray(Key, Value);
    }

    public static float[] GetXFloat(string Key)
    {
        return PlayerPrefsX.GetFloatArray(Key);
    }
}
