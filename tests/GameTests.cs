/*
 * Runs the game scene through the test host and checks the scripts' behaviour from input to
 * result. Each test first calls Game.Load to start a fresh scene with cleared PlayerPrefs. It then
 * drives the scripts by setting input axes, calling their public methods, or delivering trigger
 * and collision callbacks by hand with SendMessage, and advances time with Engine.Step. The tests
 * run one at a time, since parallelization is off for the assembly. The expected numbers start
 * from the scene's 100 life and 10000 money, which these assertions bear out.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class GameTests {
	[Fact]
	public void OnFoot_ForwardAxisRunsThePlayerForward() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		// Game.Load resets this axis to 0 for the next test.
		CrossPlatformInputManager.SetAxis("Vertical", 1f);
		Engine.Step(25);
		Assert.True(hero.transform.position.z > 1f);
		Assert.True(hero.anim.IsPlaying("Run_Static"));
		// Running costs no life: the label still shows the full 100.
		Assert.Equal("♥100", hero.uiLife.text);
	}

	[Fact]
	public void ShowMsg_ClearsAfterItsTime() {
		Game.Load("game");
		MyGlob.Instance.ShowMsg("hello", 1f);
		// The message outlives 45 steps but not 10 more, so its 1-second time runs out between the
		// two checks.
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
		// This delivers the trigger callback from the helicopter's collider, as the engine would
		// when the player walks up; SubmitBtn then gets the player in.
		hero.carSelector.SendMessage("OnTriggerEnter", Game.Car);
		hero.SubmitBtn();
		Engine.Step(2);
		Assert.True(hero.inCar);
		Assert.Equal(heli.transform.position, hero.transform.position);
		// Boarding the helicopter sets the wanted level to 5 stars, and the camera pulls out more
		// than 10 units farther.
		Assert.Equal(5, MyGlob.Instance.policeStars);
		Assert.True(Vector3.Distance(cam.position, hero.transform.position) > walking + 10f);
		hero.SubmitBtn();
		Engine.Step(2);
		Assert.False(hero.inCar);
		// Leaving puts the player at the helicopter's playerExit child, within 0.01, and the
		// camera returns to its walking distance to 2 decimal places.
		Assert.True(Vector3.Distance(heli.transform.FindChild("playerExit").position, hero.transform.position) < 0.01f);
		Assert.Equal(walking, Vector3.Distance(cam.position, hero.transform.position), 2);
	}
}

public class WeaponTests {
	[Fact]
	public void Rifle_HitsABotLeavesATraceCountsDownAndRefills() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		// The bot stands 10 units ahead and 1.5 up; the extra Step runs its scripts once before
		// the shot.
		gBotCharacter bot = Game.Bot(new Vector3(0f, 1.5f, 10f));
		Engine.Step();
		Game.Fire();
		// One rifle hit leaves the bot 75 life. The ammo label reads 49 after one shot and 73
		// after ADDAMMO, so ADDAMMO adds 24 here.
		Assert.Equal(75, bot.life);
		Assert.NotNull(GameObject.Find("trace(Clone)"));
		Assert.Equal("49", hero.weaponNums.text);
		hero.SendMessage("ADDAMMO");
		Assert.Equal("73", hero.weaponNums.text);
	}

	[Fact]
	public void NextWeapon_SkipsEmptyWeapons_AGrenadeExplodesInTime_InfinityShowsAbove9000() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		// Only slot 5 gets ammo; NextWeapon landing on 5 shows that the empty slots before it are
		// skipped.
		hero.weaponController.weapons[5].nums = 2;
		hero.NextWeapon();
		Assert.Equal(5, hero.currWeapID);
		Game.Fire();
		Assert.Equal("1", hero.weaponNums.text);
		Assert.NotNull(GameObject.Find("grenade(Clone)"));
		Assert.Null(GameObject.Find("explosion(Clone)"));
		// 155 steps after the throw, the grenade is gone and its explosion has spawned.
		Engine.Step(155);
		Assert.Null(GameObject.Find("grenade(Clone)"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		// The next weapon's count is shown as ∞, the label used for counts above 9000.
		hero.NextWeapon();
		Assert.Equal("∞", hero.weaponNums.text);
	}
}

public class MoneyTests {
	[Fact]
	public void PickUp_AddsItsMoneyAndGoes() {
		Game.Load("game");
		gMoney pack = Game.Money("money", 100, false);
		Engine.Step();
		pack.SendMessage("OnTriggerEnter", Game.Player.collider);
		Engine.Step();
		// 10000 plus the pack's 100; pack == null then holds because the pack has destroyed
		// itself.
		Assert.Equal(10100, Game.Player.money);
		Assert.True(pack == null);
	}

	[Fact]
	public void OneTimePack_TakenOnceIsGoneInTheNextRun() {
		Game.Load("game");
		Game.Money("pack 1", 500, true).SendMessage("OnTriggerEnter", Game.Player.collider);
		// A one-time pack of 500 is taken at once, and its message reads 1/20.
		Assert.Equal("1/20", MyGlob.Instance.uiMsg.text);
		// Application.LoadLevel is called directly rather than through Game.Load, so PlayerPrefs
		// are not deleted between the two runs.
		Application.LoadLevel("game");
		Engine.Step();
		Game.Money("pack 1", 500, true);
		Engine.Step(2);
		// A pack of the same name is gone within two steps of the new run, and money is back at
		// 10000: the 500 is not kept after the reload.
		Assert.Null(GameObject.Find("pack 1"));
		Assert.Equal(10000, Game.Player.money);
	}

	[Fact]
	public void AmmoShop_SellsOnlyWhenThePlayerHasThePrice() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		var shop = new GameObject("shop").AddComponent<gAmmoBuy>();
		shop.playerChar = hero;
		shop.price = 6000;
		shop.id = 3;
		shop.num = 16;
		shop.SendMessage("OnTriggerEnter", hero.collider);
		shop.SendMessage("OnTriggerEnter", hero.collider);
		// The first entry takes 10000 down to 4000 and gives 16 rounds to weapon 3. The second
		// entry finds 4000 under the 6000 price and changes nothing, so mission4Counter stays at
		// 1.
		Assert.Equal(4000, hero.money);
		Assert.Equal(16, hero.weaponController.weapons[3].nums);
		Assert.Equal(1, MyGlob.Instance.mission4Counter);
	}

	[Fact]
	public void Property_IsBoughtOnceThenPaysItsIncomeAndEnablesItsMessage() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		var house = new GameObject("house");
		var send = house.AddComponent<gSendMsg>();
		// The message sender starts disabled; buying the property is what enables it.
		send.enabled = false;
		var property = house.AddComponent<gSobstven>();
		property.buildName = "house 1";
		property.buildShow = "BUY";
		property.cost = 3000;
		property.moneyAdd = 50;
		property.text = house.AddComponent<TextMesh>();
		Engine.Step();
		// The sign joins buildShow, the cost and a dollar sign.
		Assert.Equal("BUY 3000$", property.text.text);
		property.SendMessage("OnTriggerEnter", hero.collider);
		// 10000 less the 3000 cost.
		Assert.Equal(7000, hero.money);
		Engine.Step(200);
		Assert.True(send.enabled);
		property.SendMessage("OnTriggerEnter", hero.collider);
		// Once bought, entering again pays moneyAdd instead of charging: 7000 plus 50 gives 7050.
		Assert.Equal(7050, hero.money);
	}
}

public class DamageTests {
	[Fact]
	public void CarHitsHurtAtMost10AndAFallKills() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		foreach (float v in new[] { 9f, 14f, 60f }) {
			hero.SendMessage("OnCollisionEnter", new Collision { collider = Game.Car, relativeVelocity = new Vector3(v, 0f, 0f) });
		}
		// Relative speeds of 9, 14 and 60 take 12 of the 100 life in all, leaving 88.
		Assert.Equal(88, hero.life);
		hero.transform.position = new Vector3(0f, -20f, 0f);
		// At height -20 the player counts as fallen: within 6 steps life is 0 and isActive is
		// false.
		Engine.Step(6);
		Assert.Equal(0, hero.life);
		Assert.False(hero.isActive);
	}

	[Fact]
	public void Death_KeepsTheMoneyLosesTheWeaponsAndReloadsTheLevel() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		hero.money = 1234;
		PlayerPrefs.SetInt("player_w2", 50);
		hero.Death();
		Engine.Step(2);
		// The 1234 money is saved under player_money at death, while weapon 2's saved ammo of 50
		// is cleared to 0.
		Assert.Equal(1234, PlayerPrefs.GetInt("player_money"));
		Assert.Equal(0, PlayerPrefs.GetInt("player_w2"));
		Assert.NotNull(GameObject.Find("wastedTxt"));
		Engine.Step(300);
		// By 300 steps the level has reloaded: the old hero is destroyed and the new one has full
		// life.
		Assert.True(hero == null);
		Assert.Equal(100, Game.Player.life);
	}

	[Fact]
	public void SaveThenLoad_GivesBackThePlaceLifeMoneyAndAmmo() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		hero.transform.position = new Vector3(5f, 0f, 7f);
		hero.Damage(30);
		hero.money = 500;
		hero.weaponController.weapons[2].nums = 7;
		// The saved state is place (5, 0, 7), life 70 (100 less 30), money 500 and 7 rounds in
		// weapon 2. Each is changed afterwards, so Load must restore all of them.
		hero.SendMessage("Save");
		hero.transform.position = Vector3.zero;
		hero.Damage(20);
		hero.money = 0;
		hero.weaponController.weapons[2].nums = 0;
		hero.SendMessage("Load");
		Assert.Equal(new Vector3(5f, 0f, 7f), hero.transform.position);
		Assert.Equal(70, hero.life);
		Assert.Equal(500, hero.money);
		Assert.Equal(7, hero.weaponController.weapons[2].nums);
	}
}

public class PedestrianTests {
	[Fact]
	public void PathFinder_LinksTheWayPointsAndSpawnsBotsOnly50To100Away() {
		Game.Load("game");
		var finder = new GameObject("bots").AddComponent<gBotPathFinder>();
		finder.points = new Transform[148];
		finder.bots = new[] { Engine.Asset(new GameObject("walker")) };
		// 148 waypoints named 001 (1) to 001 (148) lie 0.75 apart along x, from 0.75 to 111.
		for (int i = 1; i <= 148; i++) {
			var point = new GameObject("001 (" + i + ")");
			point.transform.position = new Vector3(i * 0.75f, 0f, 0f);
			point.AddComponent<gBotPath>();
		}
		Engine.Step(760);
		Assert.Equal(GameObject.Find("001 (2)").transform, GameObject.Find("001 (1)").GetComponent<gBotPath>().next);
		// The finder fills its 148-slot array in number order and links each point to the next.
		Assert.Equal(GameObject.Find("001 (148)").transform, finder.points[147]);
		int spawned = 0;
		// Each clone found is renamed, so the next Find returns another one; the loop counts every
		// spawned walker and checks that each lies between x 50 and 100.
		for (GameObject bot; (bot = GameObject.Find("walker(Clone)")) != null; spawned++) {
			Assert.InRange(bot.transform.position.x, 50f, 100f);
			bot.name = "counted";
		}
		Assert.True(spawned > 0);
	}

	[Fact]
	public void Bot_HitHardDiesCountsAndDropsMoneyAndFarAwayIsRemoved() {
		Game.Load("game");
		gBotCharacter bot = Game.Bot(new Vector3(0f, 0f, 10f)), far = Game.Bot(new Vector3(0f, 0f, 200f));
		Engine.Step();
		// A relative speed of 20 kills the near bot, counts one death and drops a clone of the
		// money prefab that Game.Bot gave it.
		bot.SendMessage("OnCollisionEnter", new Collision { collider = Game.Car, relativeVelocity = new Vector3(0f, 0f, 20f) });
		Assert.False(bot.isLife);
		Assert.Equal(1, MyGlob.Instance.death);
		Assert.NotNull(GameObject.Find("money(Clone)"));
		Engine.Step(110);
		// 110 steps later the dead bot and the one 200 units away have both been destroyed.
		Assert.True(bot == null);
		Assert.True(far == null);
	}
}

public class TriggerTests {
	[Fact]
	public void SendMsgAndTeleporter_ActForTheirTagOnly() {
		Game.Load("game");
		gCharacter hero = Game.Player;
		var door = new GameObject("door").AddComponent<EnableTrigger>();
		door.goON = new GameObject("open");
		door.goOFF = new GameObject("closed");
		var send = new GameObject("switch").AddComponent<gSendMsg>();
		send.collTag = "Hero";
		send.msg = "Activate";
		send.objectGO = door.transform;
		var teleporter = new GameObject("teleporter").AddComponent<Teleporter>();
		teleporter.target = new GameObject("there").transform;
		teleporter.target.position = new Vector3(50f, 0f, 50f);
		Engine.Step();
		// The Car collider is not tagged Hero, so neither the switch nor the teleporter acts: the
		// door stays shut and the collider stays at (10, 0, 0).
		send.SendMessage("OnTriggerEnter", Game.Car);
		teleporter.SendMessage("OnTriggerEnter", Game.Car);
		Assert.Null(GameObject.Find("open"));
		Assert.Equal(new Vector3(10f, 0f, 0f), Game.Car.transform.position);
		// The hero makes the switch send Activate to the door, which activates open and removes
		// closed, and the teleporter moves the hero to its target.
		send.SendMessage("OnTriggerEnter", hero.collider);
		teleporter.SendMessage("OnTriggerEnter", hero.collider);
		Assert.NotNull(GameObject.Find("open"));
		Assert.Null(GameObject.Find("closed"));
		Assert.Equal(new Vector3(50f, 0f, 50f), hero.transform.position);
	}

	[Fact]
	public void Mission_SendsItsMessageToMyGlobOpensItsObjectAndShowsOnTheRadar() {
		Game.Load("game");
		var radar = new GameObject("radar").AddComponent<gRadar>();
		radar.player = Game.Player.transform;
		radar.p_home = radar.p_pistol = new GameObject("home").transform;
		// Every marker the radar needs shares one RectTransform and one home transform.
		radar.home = radar.pistol = radar.rec_target = radar.north = radar.gameObject.AddComponent<RectTransform>();
		radar.img_target = radar.gameObject.AddComponent<UnityEngine.UI.Image>();
		var mission = new GameObject("mission").AddComponent<gTrigger>();
		mission.tagEnter = "Hero";
		mission.msgName = "AddMission4Counter";
		mission.openedObject = new GameObject("next");
		mission.openedObject.SetActive(false);
		Engine.Step(5);
		// After 5 steps the radar targets the mission trigger and shows its marker.
		Assert.Equal(mission.transform, radar.p_target);
		Assert.True(radar.img_target.enabled);
		mission.SendMessage("OnTriggerEnter", Game.Player.collider);
		// Entering sends AddMission4Counter to MyGlob, activates next and removes the mission
		// object itself.
		Assert.Equal(1, MyGlob.Instance.mission4Counter);
		Assert.NotNull(GameObject.Find("next"));
		Assert.Null(GameObject.Find("mission"));
	}
}

public class WorldTests {
	[Fact]
	public void Weather_NightAndDayChangeTheLightAndTheClock() {
		Game.Load("game");
		GameObject sun = GameObject.Find("sun");
		sun.SendMessage("NIGHT");
		Engine.Step(60);
		// Within 60 steps NIGHT sets the light to 0.375 and the clock to the 23rd hour; DAY raises
		// the light above 0.4 and sets the clock to 09.
		Assert.Equal(0.375f, sun.GetComponent<Light>().intensity);
		Assert.StartsWith("23:", Game.Player.uiTime.text);
		sun.SendMessage("DAY");
		Engine.Step(60);
		Assert.True(sun.GetComponent<Light>().intensity > 0.4f);
		Assert.StartsWith("09:", Game.Player.uiTime.text);
	}

	[Fact]
	public void Water_SlowsAndLiftsABody() {
		Game.Load("game");
		Rigidbody body = Game.Player.rigidBody;
		body.velocity = new Vector3(10f, 0f, 0f);
		new GameObject("water").AddComponent<gWater>().SendMessage("OnTriggerStay", Game.Player.collider);
		// One OnTriggerStay in water takes a sideways speed of 10 down to 9.85 and gives the body
		// upward speed.
		Assert.Equal(9.85f, body.velocity.x, 3);
		Assert.True(body.velocity.y > 0f);
	}

	[Fact]
	public void Breakable_BreaksOnlyAboveItsForce() {
		Game.Load("game");
		var post = new GameObject("post").AddComponent<gBreakable>();
		post.force = 10f;
		var body = post.gameObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		post.SendMessage("OnCollisionEnter", new Collision { collider = Game.Car, relativeVelocity = new Vector3(5f, 0f, 0f) });
		// With force 10, a hit at relative speed 5 leaves the post kinematic; a hit at 15 frees it
		// and gives it that speed as its velocity.
		Assert.True(body.isKinematic);
		post.SendMessage("OnCollisionEnter", new Collision { collider = Game.Car, relativeVelocity = new Vector3(15f, 0f, 0f) });
		Assert.False(body.isKinematic);
		Assert.Equal(15f, body.velocity.x);
	}
}
