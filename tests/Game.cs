using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The engine's part in the tests: loads a scene afresh, as a new run of the game does.
public static class Game {
	// The tests' saved settings stay out of the user's.
	[ModuleInitializer]
	internal static void KeepPrefsApart() {
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "game-scripts-tests"));
	}

	public static void Load(string scene) {
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		CrossPlatformInputManager.SetAxis("Vertical", 0f);
		CrossPlatformInputManager.SetButtonUp("Fire");
		Scenes.Register();
		Application.LoadLevel(scene);
		Engine.Step(2);
	}

	// What the scripts log while the action runs.
	public static string Log(Action action) {
		TextWriter was = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			action();
		} finally {
			Console.SetOut(was);
		}
		return log.ToString();
	}

	public static gCharacter Player { get { return GameObject.Find("player").GetComponent<gCharacter>(); } }
}
