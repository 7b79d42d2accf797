using System;
using System.Linq;

namespace Example
{
	/// <summary>
	/// dotnet run --project example [-- [--online] [--prefs FILE] [--messages URL]]: plays the game
	/// from standard input, one command a line, printing the screen after each.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			World.MessagesUrl = Option(args, "--messages") ?? World.MessagesUrl;
			Player.Start(Option(args, "--prefs") ?? "playerprefs.json", args.Contains("--online"));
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

		static string Option(string[] args, string name)
		{
			int at = Array.IndexOf(args, name);
			return at >= 0 && at + 1 < args.Length ? args[at + 1] : null;
		}
	}
}
