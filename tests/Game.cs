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

	// The helicopter's "Car"-tagged collider.
	public static Collider Car { get { return GameObject.Find("helicopter").transform.FindChild("body").FindChild("collider").GetComponent<Collider>(); } }

	public static void Fire() {
		CrossPlatformInputManager.SetButtonDown("Fire");
		Engine.Step();
		CrossPlatformInputManager.SetButtonUp("Fire");
	}

	// A pedestrian as the game's bot prefab sets it.
	public static gBotCharacter Bot(Vector3 position) {
		var go = new GameObject("bot") { tag = "Bot" };
		go.transform.position = position;
		var bot = go.AddComponent<gBotCharacter>();
		bot.anim = go.AddComponent<Animation>();
		bot.rigidBody = go.AddComponent<Rigidbody>();
		bot.collider = go.AddComponent<CapsuleCollider>();
		bot.speedMove = 2f;
		bot.speedRot = 90f;
		bot.money = Money("money", 0, false).gameObject;
		Engine.Asset(bot.money);
		return bot;
	}

	public static gMoney Money(string name, int money, bool oneTime) {
		var pack = new GameObject(name).AddComponent<gMoney>();
		pack.money = money;
		pack.isChanged = oneTime;
		pack.life = 10f;
		return pack;
	}
}
