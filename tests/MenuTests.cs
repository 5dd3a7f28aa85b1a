/*
 * Drives the menu scene's scripts through the test host: browsing and unlocking skins, purchases
 * against the stub store, loading the game, ads, links, quitting, and a banner fetched from a
 * local server. Each test loads the menu scene with Game.Load. It reads results from active
 * objects found by name, from PlayerPrefs and from what the scripts log to the console.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests {
	static gMainMenu Menu { get { return GameObject.Find("menu").GetComponent<gMainMenu>(); } }

	[Fact]
	public void Skins_ShowLockedOrOwnedAndTheChosenOneDressesThePlayer() {
		Game.Load("menu");
		// skin_2 is set after Game.Load has cleared PlayerPrefs, so the menu is loaded again to
		// read it.
		PlayerPrefs.SetInt("skin_2", 1);
		Application.LoadLevel("menu");
		Engine.Step(2);
		Menu.NextSkin();
		// Skin 1 is locked and offers the reward button; skin 2 is owned and offers Select.
		Assert.NotNull(GameObject.Find("ButtonRewSkin"));
		Assert.Null(GameObject.Find("ButtonSelectSkin"));
		Menu.NextSkin();
		Assert.Null(GameObject.Find("ButtonRewSkin"));
		Assert.NotNull(GameObject.Find("ButtonSelectSkin"));
		Menu.SelectSkin();
		Assert.NotNull(GameObject.Find("ButtonSelectedSkin"));
		Application.LoadLevel("game");
		Engine.Step(2);
		Assert.Equal("skin2", Game.Player.skinMesh.material.name);
	}

	[Fact]
	public void RewardedVideo_OpensTheSkinShown() {
		Game.Load("menu");
		Menu.NextSkin();
		Menu.ShowRewAds();
		Assert.Equal(1, Menu.skins[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("skin_1"));
		Assert.NotNull(GameObject.Find("ButtonSelectSkin"));
	}

	[Fact]
	public void BuyingAllSkins_OnlyAPaidPurchaseOpensThem() {
		Game.Load("menu");
		var purchaser = GameObject.Find("menu").GetComponent<Purchaser>();
		// The stub store declines every purchase and restores nothing, so the skins stay locked.
		string log = Game.Log(() => { purchaser.BuyConsumable(); purchaser.RestorePurchases(); });
		Assert.Contains("OnPurchaseFailed", log);
		Assert.Equal(0, Menu.skins[5]);
		Assert.NotNull(GameObject.Find("ButtonBuySkin"));
		// A processed purchase with the consumable id unlocks every skin and hides the buy button.
		purchaser.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = new Product { definition = new ProductDefinition { id = "consumable" } } });
		Assert.All(Menu.skins, s => Assert.Equal(1, s));
		Assert.Null(GameObject.Find("ButtonBuySkin"));
	}

	[Fact]
	public void Play_LoadsTheLoadingSceneThenTheGame() {
		Game.Load("menu");
		Menu.LoadLoadingScene();
		Engine.Step(3);
		// Three steps in, the loading bar is only partly filled; five more steps load level 2, the
		// game.
		Assert.True(GameObject.Find("progress").GetComponent<UnityEngine.UI.Image>().fillAmount < 1f);
		Engine.Step(5);
		Assert.Equal(2, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("player"));
	}

	[Fact]
	public void Menu_ShowsAnAdInTimeOpensLinksAndQuits() {
		Game.Load("menu");
		Assert.Contains("video", Game.Log(() => Engine.Step(500)));
		Assert.Contains("http://example.com", Game.Log(() => Menu.OpenURL("http://example.com")));
		Menu.Exit();
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Banner_ShowsTheServedImageAndOpensItsAppsStorePage() {
		// Port 0 lets the system pick a free port, which is released again for the banner server
		// to take.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		BannerServer.Start(port, "com.example.city");
		Scenes.bannerServerURL = "http://127.0.0.1:" + port + "/rote.php?zone=";
		Game.Load("menu");
		var banner = GameObject.Find("menu").GetComponent<gBanner>();
		// The loop waits up to 500 steps, sleeping 10 ms after each, for the served banner to
		// enable its canvas.
		for (int i = 0; i < 500 && !banner.canvasBanner.enabled; i++) {
			Engine.Step();
			Thread.Sleep(10);
		}
		Assert.Equal(320, banner.uiBannerImg.sprite.texture.width);
		// Pressing the banner logs a store link carrying the served package id and hides the
		// canvas.
		Assert.Contains("market://details?id=com.example.city", Game.Log(banner.BtnBanner));
		Assert.False(banner.canvasBanner.enabled);
	}
}
