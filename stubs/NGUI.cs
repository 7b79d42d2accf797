// Stand-in for NGUI (UIPopupList, EventDelegate, Localization, UILabel, NGUITools): the members the
// game calls. Its Localization hands on to the game's one language source, the I2 stand-in. Not
// the library; see README.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selection;

	/// <summary>Setting a new value runs onChange with current set to this list.</summary>
	public string value
	{
		get { return selection; }
		set
		{
			if (selection == value) return;
			selection = value;
			current = this;
			foreach (EventDelegate d in onChange.ToList()) d.callback();
			current = null;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();
	internal Callback callback;

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		var d = new EventDelegate { callback = callback };
		list.Add(d);
		return d;
	}
}

public static class Localization
{
	public static string[] knownLanguages { get { return I2.Loc.LocalizationManager.Languages.ToArray(); } }
	public static string language
	{
		get { return I2.Loc.LocalizationManager.CurrentLanguage; }
		set { I2.Loc.LocalizationManager.CurrentLanguage = value; }
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}
