// Plays the start's scenes as a player would, through its commands: each test a fresh game with fresh PlayerPrefs,
// one test at a time, since the engine stand-in's state is global.
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game
{
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "evleria-tests-playerprefs.txt");

	protected Game()
	{
		// Deleting the file before Host.Start makes every test begin with empty PlayerPrefs.
		File.Delete(prefs);
		// This flag is static, so it would otherwise carry over from the previous test.
		AdvertisementHandler.shown = false;
		Host.Start(prefs);
	}

	protected static string play(params string[] commands) { return string.Concat(commands.Select(Host.Do)); }

	protected static GameObject find(string name) { return GameObject.Find(name); }

	//a script's private state, as the inspector's debug view shows it
	protected static T state<T>(Component script, string field)
	{
		// GetField returns null for a missing name, so a misspelt field fails here with a
		// NullReferenceException.
		return (T)script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(script);
	}

	//a level entered from the menu, after its overview, with the cannon ready
	protected static void ready(int level) { play("load menu", "load level" + level, "wait 2.1"); }

	//a mouse drag from the cannon down to the given point, released there; then back to touches
	protected static void fire(float x, float y) { play("platform desktop", "mouse 400 292", "down ramp", "mouse " + x + " " + y, "wait 0.02", "up ramp", "platform android"); }
}
