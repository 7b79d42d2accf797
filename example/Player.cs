using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Starts the game in its first scene and plays the player's commands (see README); tests drive
	/// the game through it too.
	/// </summary>
	public static class Player
	{
		/// <summary>Fresh engine state; preferences kept in prefsFile (null: in memory).</summary>
		public static void Start(string prefsFile, bool online)
		{
			Host.Reset();
			PlayerPrefs.Open(prefsFile);
			Network(online);
			World.Register();
			Application.LoadLevel(0);
			Host.Frame();
		}

		static void Network(bool online)
		{
			Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		}

		/// <summary>Plays one command; false when the player quits.</summary>
		public static bool Do(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			string[] args = rest.Split(' ');
			switch (words[0].ToLowerInvariant())
			{
				case "frames": Frames(int.Parse(rest)); break;
				case "click": Host.Click(rest); Host.Frame(); break;
				case "type": Host.Type(rest); Host.Frame(); break;
				case "slide": Host.Slide(Number(rest)); Host.Frame(); break;
				case "key": Input.Keys.Add(rest); Host.Frame(); break;
				case "button": Input.Buttons.Add(rest); Host.Frame(); break;
				case "axis": Input.Axes[args[0]] = Number(args[1]); Host.Frame(); break;
				case "touch": Input.Touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(Number(args[0]), Number(args[1])) }); Host.Frame(); break;
				case "enter": Host.Trigger(rest, true); Host.Frame(); break;
				case "exit": Host.Trigger(rest, false); Host.Frame(); break;
				case "online": Network(true); break;
				case "offline": Network(false); break;
				case "quality": QualitySettings.currentLevel = (QualityLevel)int.Parse(rest); break;
				case "answer": if (!AndroidDialog.Answer(rest == "yes")) Host.Print("(no dialog open)"); break;
				case "gift": GooglePlayManager.ReceiveGameRequests(int.Parse(rest)); break;
				case "prefs": foreach (var p in PlayerPrefs.All) Host.Print(p.Key + " = " + p.Value.Substring(2)); break;
				case "quit": return false;
				default: Host.Print("(unknown command: " + line + ")"); break;
			}
			return !Host.QuitRequested;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !Host.QuitRequested; i++) Host.Frame();
		}

		static float Number(string text)
		{
			return float.Parse(text, CultureInfo.InvariantCulture);
		}

		/// <summary>The screen of the last GUI pass and the scene's name.</summary>
		public static string Screen()
		{
			return string.Join(Environment.NewLine, Host.Drawn.Select(d => "  " + d)) + Environment.NewLine + "[scene " + Application.loadedLevelName + "]";
		}
	}
}
