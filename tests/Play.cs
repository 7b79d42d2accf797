using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the example's scenes, as the program joins it.</summary>
static class Play
{
	/// <summary>A fresh profile (preferences in memory) at the main menu.</summary>
	public static void Fresh(bool online = false) { Example.Player.Start(null, online); }

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Example.Player.Do(c);
	}

	/// <summary>Runs frames while real time passes, until done holds or 10 s are over; true when it holds.</summary>
	public static bool Until(Func<bool> done)
	{
		for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(5)) Host.Frame();
		return done();
	}

	public static bool Shows(string control) { return Host.Drawn.Contains(control); }
	public static bool Printed(string line) { return Host.Output.Contains(line); }
	public static string Scene { get { return Application.loadedLevelName; } }
	public static string Text(string key) { return PlayerPrefsLogic.GetString(key); }
	public static int Int(string key) { return PlayerPrefsLogic.GetInt(key); }

	/// <summary>Main menu, Start, Germany, Kassel: the race has begun.</summary>
	public static void ToKassel()
	{
		Do("click Start", "frames 2", "click Germany", "click Kassel", "frames 2");
	}

	public static void NoFault()
	{
		Assert.DoesNotContain(Host.Output, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}
}
