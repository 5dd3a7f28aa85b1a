using System;
using System.Threading;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

// The start: does the engine's part for the game's scripts. It loads the menu and runs frames at 50 a second
// with the input a player gives, until the game quits. Start the banner server stand-in first (README).
public static class Program {
	public static void Main() {
		Scenes.Register();
		Application.LoadLevel("menu");
		for (int frame = 0; !Engine.quit; frame++) {
			Play(frame);
			Engine.Step();
			Thread.Sleep(20);
		}
		var hero = GameObject.Find("player").GetComponent<gCharacter>();
		Console.WriteLine("player at " + hero.transform.position + ", money " + hero.money + ", life " + hero.life + ", clock " + hero.uiTime.text);
	}

	static void Play(int frame) {
		switch (frame) {
		case 50:
			var menu = GameObject.Find("menu").GetComponent<gMainMenu>();
			menu.NextSkin();
			menu.SelectSkin();
			break;
		case 100:
			GameObject.Find("menu").GetComponent<gMainMenu>().LoadLoadingScene();
			break;
		case 150:
			CrossPlatformInputManager.SetAxis("Vertical", 1f);
			break;
		case 250:
			CrossPlatformInputManager.SetAxis("Vertical", 0f);
			CrossPlatformInputManager.SetButtonDown("Fire");
			break;
		case 251:
			CrossPlatformInputManager.SetButtonUp("Fire");
			break;
		case 300:
			Application.Quit();
			break;
		}
	}
}
