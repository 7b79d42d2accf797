// Stand-in for the I2 Localization core (I2.Loc): the current language and the terms' translations,
// read from the game's language data file, Resources/I2Languages.csv (first column the term, one
// column a language, the first language the default), or another that DataFile names. Not the
// library; see README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static List<string> languages;
		static Dictionary<string, List<string>> terms;
		static string current;

		static readonly string gameData = Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv");
		static string dataFile = gameData;

		/// <summary>The language data read; setting it starts again from its first language.</summary>
		public static string DataFile { get { return dataFile; } set { dataFile = value; languages = null; } }

		internal static List<string> Languages
		{
			get
			{
				if (languages == null) Load();
				return languages;
			}
		}

		internal static void Forget() { DataFile = gameData; }

		static void Load()
		{
			terms = new Dictionary<string, List<string>>();
			foreach (string line in File.ReadAllLines(dataFile))
			{
				List<string> row = Split(line);
				if (languages == null) { row.RemoveAt(0); languages = row; current = row[0]; }
				else terms[row[0]] = row;
			}
		}

		// One CSV line: fields split on commas, a field in quotes may hold commas and "" for a quote.
		static List<string> Split(string line)
		{
			var fields = new List<string>();
			var field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
				else if (c == '"') quoted = !quoted;
				else if (c == ',' && !quoted) { fields.Add(field.ToString()); field.Clear(); }
				else field.Append(c);
			}
			fields.Add(field.ToString());
			return fields;
		}

		/// <summary>An unknown or empty name leaves the language as it is.</summary>
		public static string CurrentLanguage
		{
			get { return Languages == null ? null : current; }
			set { if (HasLanguage(value)) current = value; }
		}

		public static bool HasLanguage(string language) { return language != null && Languages.Contains(language); }

		/// <summary>The term's text in the current language, or null for a term the data lacks.</summary>
		public static string GetTermTranslation(string term)
		{
			List<string> row;
			return term != null && Languages != null && terms.TryGetValue(term, out row) ? row[languages.IndexOf(current) + 1] : null;
		}
	}

	public class Localize : MonoBehaviour
	{
		public static string MainTranslation;
	}
}
