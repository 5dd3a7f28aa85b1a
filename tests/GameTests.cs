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

public class VehicleTests {
	[Fact]
	public void Helicopter_TakesThePlayerInAndTheCameraOut() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		GameObject heli = GameObject.Find("helicopter");
		Transform cam = Camera.main.transform;
		float walking = Vector3.Distance(cam.position, hero.transform.position);
		hero.carSelector.SendMessage("OnTriggerEnter", heli.transform.FindChild("body").FindChild("collider").GetComponent<BoxCollider>());
		hero.SubmitBtn();
		Engine.Step(2);
		Assert.True(hero.inCar);
		Assert.Equal(heli.transform.position, hero.transform.position);
		Assert.Equal(5, MyGlob.Instance.policeStars);
		Assert.True(Vector3.Distance(cam.position, hero.transform.position) > walking + 10f);
		hero.SubmitBtn();
		Engine.Step(2);
		Assert.False(hero.inCar);
		Assert.True(Vector3.Distance(heli.transform.FindChild("playerExit").position, hero.transform.position) < 0.01f);
		Assert.Equal(walking, Vector3.Distance(cam.position, hero.transform.position), 2);
	}
}
