// Stand-ins for the preference libraries PlayerPrefsX, CryptoPlayerPrefs and CryptoPlayerPrefsX:
// values and arrays kept through UnityEngine.PlayerPrefs (arrays as JSON text). The crypto stores
// keep their keys apart from the plain ones under a "crypto:" prefix; nothing is encrypted. A
// missing key reads as PlayerPrefs reads it: empty string, 0, empty array. Not the libraries; see
// README.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX
{
	static void Set<T>(string key, T[] value) { PlayerPrefs.SetString(key, JsonSerializer.Serialize(value)); }

	static T[] Get<T>(string key)
	{
		string json = PlayerPrefs.GetString(key);
		return json == "" ? new T[0] : JsonSerializer.Deserialize<T[]>(json);
	}

	public static void SetStringArray(string key, string[] value) { Set(key, value); }
	public static string[] GetStringArray(string key) { return Get<string>(key); }
	public static void SetIntArray(string key, int[] value) { Set(key, value); }
	public static int[] GetIntArray(string key) { return Get<int>(key); }
	public static void SetFloatArray(string key, float[] value) { Set(key, value); }
	public static float[] GetFloatArray(string key) { return Get<float>(key); }
}

public static class CryptoPlayerPrefs
{
	internal const string Prefix = "crypto:";
	public static bool HasKey(string key) { return PlayerPrefs.HasKey(Prefix + key); }
	public static void SetString(string key, string value) { PlayerPrefs.SetString(Prefix + key, value); }
	public static void SetInt(string key, int value) { PlayerPrefs.SetInt(Prefix + key, value); }
	public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(Prefix + key, value); }
	public static string GetString(string key) { return PlayerPrefs.GetString(Prefix + key); }
	public static int GetInt(string key) { return PlayerPrefs.GetInt(Prefix + key); }
	public static float GetFloat(string key) { return PlayerPrefs.GetFloat(Prefix + key); }
}

public static class CryptoPlayerPrefsX
{
	public static void SetStringArray(string key, string[] value) { PlayerPrefsX.SetStringArray(CryptoPlayerPrefs.Prefix + key, value); }
	public static string[] GetStringArray(string key) { return PlayerPrefsX.GetStringArray(CryptoPlayerPrefs.Prefix + key); }
	public static void SetIntArray(string key, int[] value) { PlayerPrefsX.SetIntArray(CryptoPlayerPrefs.Prefix + key, value); }
	public static int[] GetIntArray(string key) { return PlayerPrefsX.GetIntArray(CryptoPlayerPrefs.Prefix + key); }
	public static void SetFloatArray(string key, float[] value) { PlayerPrefsX.SetFloatArray(CryptoPlayerPrefs.Prefix + key, value); }
	public static float[] GetFloatArray(string key) { return PlayerPrefsX.GetFloatArray(CryptoPlayerPrefs.Prefix + key); }
}
