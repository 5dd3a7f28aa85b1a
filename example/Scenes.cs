/*
 * Lays out the three scenes that the engine builds on load. Register hands the engine each layout
 * method under its scene name, and the engine calls that method when the scene loads. Each layout
 * creates GameObjects, adds scripts and fills their public fields before the next frame wakes
 * them. Objects passed through Engine.Asset leave the scene and serve as prefabs to copy. Small
 * helpers build children, UI parts, vehicles, grenades and the 48 skin materials.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The game's scenes as the engine loads them: the objects, and the public fields that their scripts need.
public static class Scenes {
	/// <summary>
	/// These are the weapon slots in order: a name's index is also its index into the tables in
	/// Game, btnWeap and weaponMesh.
	/// </summary>
	static readonly string[] weaponNames = { "HANDS", "MACHETE", "PISTOL", "SHOTGUN", "M16", "GRENADE", "COCKTAIL", "RPG" };

	// Where the menu's banner asks: a banner server on this machine.
	public static string bannerServerURL = "http://127.0.0.1:8090/rote.php?zone=";

	/// <summary>
	/// Registration order is the scene index that Engine.Index returns: menu 0, loading 1, game 2.
	/// </summary>
	public static void Register() {
		Engine.Scene("menu", Menu);
		Engine.Scene("loading", Loading);
		Engine.Scene("game", Game);
	}

	public static void Menu() {
		var menu = new GameObject("menu");
		var main = menu.AddComponent<gMainMenu>();
		menu.AddComponent<Purchaser>();
		// The 48 entries match the 48 materials that Skins builds.
		main.skins = new int[48];
		main.skin = Skins();
		main.skinMesh = new GameObject("model").AddComponent<SkinnedMeshRenderer>();
		main.ButtonRewSkin = new GameObject("ButtonRewSkin");
		main.ButtonBuySkin = new GameObject("ButtonBuySkin");
		main.ButtonSelectSkin = new GameObject("ButtonSelectSkin");
		main.ButtonSelectedSkin = new GameObject("ButtonSelectedSkin");
		var banner = menu.AddComponent<gBanner>();
		banner.bannerServerURL = bannerServerURL;
		banner.canvasBanner = Ui<Canvas>("canvasBanner");
		banner.canvasBanner.enabled = false;
		banner.uiBannerImg = Ui<Image>("banner");
	}

	public static void Loading() {
		// These are two separate root objects: the loader's progress field points at an image that
		// is not its child.
		Ui<gLoader>("loader").progress = Ui<Image>("progress");
	}

	public static void Game() {
		// MyGlob, gCamera and gDeathCam all sit on this camera object, so MyGlob.Instance lives
		// with the camera.
		var cam = new GameObject("Main Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		var glob = cam.AddComponent<MyGlob>();
		glob.uiMsg = Ui<Text>("msg");
		glob.sndTake = cam.AddComponent<AudioSource>();
		// This is the pack total that CheckMoneyPacks shows under the saved count, e.g. 3/20 on
		// the third pack.
		glob.moneyPacks = 20;
		cam.AddComponent<gCamera>();
		var deathCam = cam.AddComponent<gDeathCam>();
		deathCam.wastedImg = Ui<Image>("wasted");
		deathCam.wastedImgEpic = Ui<Image>("wastedEpic");
		deathCam.wastedTxt = new GameObject("wastedTxt");
		// It starts inactive, so the frame loop and Find skip it until SetActive(true) wakes it.
		deathCam.wastedTxt.SetActive(false);
		deathCam.w2 = Ui<Text>("w2");

		var weather = new GameObject("sun").AddComponent<gWeather>();
		weather.light = weather.gameObject.AddComponent<Light>();

		var player = new GameObject("player") { tag = "Hero" };
		// gCamera follows this transform each frame.
		glob.player = player.transform;
		var hero = player.AddComponent<gCharacter>();
		hero.isPlayer = true;
		hero.weather = weather;
		hero.anim = player.AddComponent<Animation>();
		hero.rigidBody = player.AddComponent<Rigidbody>();
		hero.rigidBody.mass = 17f;
		hero.collider = player.AddComponent<CapsuleCollider>();
		hero.voice = player.AddComponent<AudioSource>();
		// One renderer, on the child "model", serves as both skinMesh and playerMesh.
		hero.skinMesh = hero.playerMesh = Child("model", player).AddComponent<SkinnedMeshRenderer>();
		hero.skin = Skins();
		hero.jumper = Child("jumper", player).AddComponent<gJumper>();
		// Setting the tag through the collider tags the whole jumper object.
		hero.jumper.gameObject.AddComponent<BoxCollider>().tag = "JUMPER";
		hero.carSelector = Child("carSelector", player).AddComponent<gCarSelector>();
		hero.carSelector.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		hero.uiMoney = Ui<Text>("money");
		hero.uiMoneyS = Ui<Text>("moneyS");
		hero.uiLife = Ui<Text>("life");
		hero.uiLifeS = Ui<Text>("lifeS");
		hero.uiTime = Ui<Text>("time");
		hero.uiTimeS = Ui<Text>("timeS");
		hero.weaponNums = Ui<Text>("weaponNums");
		hero.btnWeap = weaponNames.Select(n => new GameObject("btn" + n)).ToArray();
		// Slot 0 (HANDS) has no mesh, so weaponMesh[0] is null; Skip(1) on the next line keeps
		// AddComponent off that null.
		hero.weaponMesh = weaponNames.Select((n, i) => i == 0 ? null : Child(n, player)).ToArray();
		foreach (GameObject mesh in hero.weaponMesh.Skip(1)) mesh.AddComponent<AudioSource>();

		var weapons = player.AddComponent<gWeaponController>();
		hero.weaponController = weapons;
		Transform point = Child("point", player).transform;
		point.localPosition = new Vector3(0f, 1.5f, 0.5f);
		// These tables are read by slot: slot 2, PISTOL, gets typeW 1, 50 nums, damage 25 and a
		// 0.3 delay.
		int[] typeW = { 0, 0, 1, 1, 1, 2, 3, 4 }, nums = { 9999, 0, 50, 0, 0, 0, 0, 0 }, damage = { 0, 0, 25, 50, 20, 0, 0, 0 };
		float[] delay = { 0.5f, 0.5f, 0.3f, 0.8f, 0.1f, 1f, 1f, 2f };
		// Every weapon starts active and ready, with a range of 100 and the one shared muzzle
		// point.
		weapons.weapons = weaponNames.Select((n, i) => new gWeaponController.Weapon {
			isActive = true, name = n, typeW = typeW[i], nums = nums[i], delayTime = delay[i], isReady = true, point = point, _distance = 100f, _maxDamage = damage[i]
		}).ToArray();
		weapons.currW = weapons.weapons[0];
		// Assets leave the world, so Find and the frame loop skip them until Instantiate copies
		// them in.
		var trace = Engine.Asset(new GameObject("trace")).AddComponent<GTrace>();
		trace.line = trace.gameObject.AddComponent<LineRenderer>();
		weapons.trace = trace.gameObject;
		var explosion = Engine.Asset(new GameObject("explosion"));
		weapons.granade1 = Granade("grenade", explosion, null, false);
		weapons.granade2 = Granade("cocktail", explosion, Engine.Asset(new GameObject("fire")), true);
		// This one rocket asset serves both the weapon controller and the helicopter.
		var rocket = Engine.Asset(new GameObject("rocket")).AddComponent<gBullet>();
		rocket.speed = 60f;
		rocket.maxLife = 3f;
		rocket.explosion = explosion;
		weapons.bullet = rocket.gameObject;
		// Vehicle builds the whole tree before Asset runs, so Asset's tree walk takes every child
		// out too; a child added later would stay in the world.
		hero.CheatCar = Engine.Asset(Vehicle("car"));

		GameObject heli = Vehicle("helicopter");
		// With no parent, the local position is the world position.
		heli.transform.localPosition = new Vector3(10f, 0f, 0f);
		var heliController = heli.AddComponent<gHeliController>();
		heliController.rigidBody = heli.GetComponent<Rigidbody>();
		heliController.top = Child("top", heli).transform;
		heliController.snd = heli.AddComponent<AudioSource>();
		heliController.rotSpeed = 1f;
		heliController.topSpeed = 100f;
		heliController.pointShoot1 = Child("gun1", heli).transform;
		heliController.pointShoot2 = Child("gun2", heli).transform;
		heliController.bullet = rocket.gameObject;
	}

	// A vehicle's root, its "Car"-tagged collider two levels down and the place where the player gets out.
	static GameObject Vehicle(string name) {
		var vehicle = new GameObject(name);
		vehicle.AddComponent<Rigidbody>();
		// The "Car" tag lands on the collider two levels down, not on the vehicle root.
		Child("collider", Child("body", vehicle)).AddComponent<BoxCollider>().tag = "Car";
		Child("playerExit", vehicle).transform.localPosition = new Vector3(-3f, 0f, 0f);
		return vehicle;
	}

	static GameObject Granade(string name, GameObject explosion, GameObject fx, bool expOnTouch) {
		var granade = Engine.Asset(new GameObject(name)).AddComponent<gGranade>();
		granade.gameObject.AddComponent<Rigidbody>();
		granade.life = 3f;
		granade.expl = explosion;
		granade.fx = fx;
		granade.expOnTouch = expOnTouch;
		return granade.gameObject;
	}

	static Material[] Skins() {
		// The materials are named skin0 through skin47.
		return Enumerable.Range(0, 48).Select(i => new Material { name = "skin" + i }).ToArray();
	}

	static GameObject Child(string name, GameObject parent) {
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static T Ui<T>(string name) where T : Component, new() {
		// Each UI element is its own root object named for it, with no canvas or parent.
		return new GameObject(name).AddComponent<T>();
	}
}
