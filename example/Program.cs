using System;
using System.Linq;

namespace Example
{
	/// <summary>
	/// dotnet run --project example [-- --online] [--prefs FILE]: plays the game from standard input,
	/// one command a line, printing the screen after each.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			int at = Array.IndexOf(args, "--prefs");
			string prefs = at >= 0 && at + 1 < args.Length ? args[at + 1] : "playerprefs.json";
			Player.Start(prefs, args.Contains("--online"));
			Console.WriteLine(Player.Screen());
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (line.Trim() == "") continue;
				bool go = Player.Do(line);
				Console.WriteLine(Player.Screen());
				if (!go) break;
			}
		}
	}
}
