using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests {
	[Fact]
	public void OnFoot_ForwardAxisRunsThePlayerForward() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		CrossPlatformInputManager.SetAxis("Vertical", 1f);
		Engine.Step(25);
		Assert.True(hero.transform.position.z > 1f);
		Assert.True(hero.anim.IsPlaying("Run_Static"));
		Assert.Equal("♥100", hero.uiLife.text);
	}

	[Fact]
	public void ShowMsg_ClearsAfterItsTime() {
		Game.Load("game");
		MyGlob.Instance.ShowMsg("hello", 1f);
		Engine.Step(45);
		Assert.Equal("hello", MyGlob.Instance.uiMsg.text);
		Engine.Step(10);
		Assert.Equal("", MyGlob.Instance.uiMsg.text);
	}
}
