/*
 * Provides the base for the game's xUnit tests: the constructor clears engine and game state
 * before each test and routes Console output into a buffer, the helpers drive the game through
 * text commands and look objects up by name, and Dispose puts the console and the test purchase
 * flag back. Parallel runs are turned off because the console, the engine and StaticVariables are
 * shared static state that each test overwrites.
 */
using System;
using System.IO;
using System.Linq;
using TorlaRa;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Resets the engine, registers the example's scenes and keeps what the game prints.</summary>
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();

	protected GameTest () {
		Engine.Reset ();
		StaticVariables.soundsEnabled = true;
		StaticVariables.resetValues ();
		Console.SetOut (output);
		Scenes.Register ();
	}

	public void Dispose () {
		Console.SetOut (console);
		AndroidInAppPurchases.testPurchasesPaid = false;
	}

	protected static void Do (params string[] commands) {
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	protected static void Start (string scene = "MainMenu") {
		Engine.LoadFirstScene (scene);
		Engine.Frame ();
	}

	/// <summary>Starts a level and closes its objective, as a player does.</summary>
	protected static void Play (string level) {
		Start (level);
		// Level04 and Level07 open with no objective dialog; for the rest, the dialog is up by 4.1
		// s (see LevelTests), and the buttons and timer appear 0.3 s after OK.
		if (level != "Level04" && level != "Level07") {
			Do ("wait 4.1", "click OK", "wait 0.3");
		}
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static bool Shown (string name) { return Find (name) != null; }
	protected static T Get<T> (string name) { return Find (name).GetComponent<T> (); }
	protected static string Clip (string name) { return Get<Animation> (name).playing; }
	/// <summary>
	/// Counts lines, not occurrences: a line holding the text twice adds one, and a text split over
	/// a line break is never found.
	/// </summary>
	protected int Count (string text) { return output.ToString ().Split ('\n').Count (l => l.Contains (text)); }
	protected bool Printed (string text) { return Count (text) > 0; }
}
