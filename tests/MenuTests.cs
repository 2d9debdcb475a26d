/*
 * Drives the menu, settings, help, store and title scenes through the Play harness and checks what
 * the host prints: scene changes, labels and textures from show, saved values from prefs, and
 * billing and ads messages. Most tests start a scene, run Ready so the buttons are in place, tap,
 * then run 30 frames so the tap's pulse ends and the next scene loads inside the returned output.
 * Tests run one at a time, as the harness disables parallel runs, and two of them run scenes first
 * to leave static state for the run they check.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Frames run before tapping, so the buttons have finished sliding into the places the taps and
	/// clicks aim at.
	/// </summary>
	const string Ready = "frames 120\n";
	// The waves the title's first run saves, which the arena screens read.
	static readonly string[] Waves = { "savedWaveNumber_Scene1=1", "savedWaveNumber_Scene2=1", "savedWaveNumber_Scene3=1", "currentWaveNoScene1=1", "currentWaveNoScene2=1", "currentWaveNoScene3=1" };

	// Starts SCENE, waits for its buttons to slide in, taps NAME and waits for the pulse.
	static string Tap(string scene, string name, params string[] prefs)
	{
		// Each call gets a fresh save holding only PREFS, so every tapped button starts from a
		// newly loaded scene.
		Play.Start(scene, prefs);
		return Play.Run(Ready + "tap " + name + "\nframes 30");
	}

	// The turn from one yaw to another, in -180..180 degrees.
	static float Turn(float from, float to) { return ((to - from) % 360 + 540) % 360 - 180; }

	/// <summary>
	/// eulerAngles.y lies in 0..360, so differences between two reads go through Turn to cross the
	/// wrap at 0 correctly.
	/// </summary>
	static float Yaw(string name) { return GameObject.Find(name).transform.eulerAngles.y; }

	[Fact]
	public void MenuShowsTheBankAndEachButtonOpensItsScene()
	{
		// The bank comes only from the save, and the menu's money label must show it once ready.
		Play.Start("MenuPage", "moneyInTheBank=4321");
		Assert.Contains("Label '4321' money", Play.Run(Ready + "show"));
		// RateUs opens a web page instead of a scene; only the start of the address is checked,
		// not the id after it.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Play.Run("tap RateUs"));
		// Each pair is a button and the scene it must load; Upgrade_Btn and Weapons_Btn both lead
		// to UpgradePage.
		foreach (string[] b in new[] { new[] { "Settings_Btn", "SettingPage" }, new[] { "Missions_Btn", "LevelSelectPage" }, new[] { "Plus_Btn", "Store" }, new[] { "Upgrade_Btn", "UpgradePage" }, new[] { "Weapons_Btn", "UpgradePage" }, new[] { "Back_Btn", "TitlePage" } })
			Assert.Contains("Scene " + b[1], Tap("MenuPage", b[0], Waves));
	}

	[Fact]
	public void NoAdsButtonIsGoneOnceTheFlagIsTrue()
	{
		Play.Start("MenuPage");
		Assert.Contains("GUITexture NoAds NoAds", Play.Run(Ready + "show"));
		// The flag is set after the scene starts but before its first frame runs, and the button
		// must still be gone.
		Play.Start("MenuPage");
		PlayerPrefs.SetString("NoAds", "true");
		string output = Play.Run(Ready + "show\ntap NoAds");
		Assert.DoesNotContain("GUITexture NoAds NoAds", output);
		// The tap finds no NoAds texture to press, so the button is removed, not merely hidden.
		Assert.Contains("no GUITexture NoAds", output);
	}

	[Fact]
	public void SettingsBackReturnsToTheMenuAlsoThroughHelp()
	{
		Play.Start("MenuPage");
		// Help's Back goes to Settings, and Settings' Back must then reach the menu, not Help,
		// though Help opened last.
		string output = Play.Run(Ready + "tap Settings_Btn\nframes 30\n" + Ready + "tap Help_Btn\nframes 30\n" + Ready + "tap Back_Btn\nframes 30\n" + Ready + "tap Back_Btn\nframes 30");
		Assert.EndsWith("Scene MenuPage", output.Trim());
	}

	[Fact]
	public void BackTargetIsTheMenuAfterReturningToItByBack()
	{
		// Settings last opened from Help; then Store's Back lands on the menu with the back flag
		// set, and the next screen must still take the menu as its Back target.
		Play.Start("HelpPage");
		Play.Run("frames 1");
		// These one-frame runs leave their back target in static fields that carry into the menu
		// run below.
		Play.Start("SettingPage");
		Play.Run("frames 1");
		Play.Start("MenuPage");
		string output = Play.Run(Ready + "tap Plus_Btn\nframes 30\n" + Ready + "tap Back_Btn\nframes 30\n" + Ready + "tap Settings_Btn\nframes 30\n" + Ready + "tap Back_Btn\nframes 30");
		Assert.EndsWith("Scene MenuPage", output.Trim());
	}

	[Fact]
	public void ResetWritesTheStartingProgressAfterThePress()
	{
		Play.Start("SettingPage", "moneyInTheBank=5", "unlockdGuns=7", "currentWaveNoScene2=4");
		// Right after the tap the old bank is still stored; the reset is written only once the
		// pulse has run.
		Assert.Contains("moneyInTheBank = 5", Play.Run(Ready + "tap Reset_Btn\nprefs"));
		string output = Play.Run("frames 30\nprefs");
		Assert.Contains("moneyInTheBank = 0\n", output);
		Assert.Contains("unlockdGuns = 2", output);
		Assert.Contains("currentWaveNoScene2 = 1", output);
		// Reset rewrites the save but stays on the settings screen.
		Assert.DoesNotContain("Scene ", output);
	}

	[Fact]
	public void SettingsAndHelpButtonsOpenTheirScenes()
	{
		Assert.Contains("Scene HelpPage", Tap("SettingPage", "Help_Btn"));
		Assert.Contains("Scene Store", Tap("SettingPage", "Plus_Btn"));
		Assert.Contains("Scene SettingPage", Tap("HelpPage", "Back_Btn"));
		Assert.Contains("Scene SettingPage", Tap("HelpPage", "Setting_Btn"));
		Assert.Contains("Scene Store", Tap("HelpPage", "Plus_Btn"));
	}

	[Fact]
	public void StoreShowsTheBankAndCardsAndBuysTheCardsSku()
	{
		// The store is entered from Help so its Back can be shown to return to Help, not to the
		// menu.
		Play.Start("HelpPage", "moneyInTheBank=1234");
		// Cards step 300 pixels from x 40, so card1 covers 340..600 and this click buys its
		// coins30000.
		string output = Play.Run(Ready + "tap Plus_Btn\nframes 30\n" + Ready + "show\nclick 470 550");
		Assert.Contains("Label '1234' money", output);
		Assert.Contains("Texture card0 (40, 190, 260, 400)", output);
		Assert.Contains("Texture card3 (940, 190, 260, 400)", output);
		// card4 would start at 1240, past the four cards that fit, and is not drawn.
		Assert.DoesNotContain("Texture card4", output);
		Assert.Contains("Billing: purchase requested for coins30000", output);
		Assert.Contains("Scene HelpPage", Play.Run("tap Back_Btn\nframes 30"));
	}

	[Fact]
	public void DraggingTheStripBringsTheLastCardsInButIsNoPurchase()
	{
		Play.Start("Store");
		// Drags that start on a card move the strip and must not count as a click on that card.
		string output = Play.Run(Ready + "drag 470 550 100 550\ndrag 1000 400 100 400\ndrag 1000 400 100 400\nshow");
		Assert.DoesNotContain("Billing", output);
		// The drags add up to 370 + 900 + 900 = 2170 pixels, yet the strip stops after 1800, six
		// card steps, with card6 at the first place.
		Assert.Contains("Texture card6 (40, 190, 260, 400)", output);
		Assert.Contains("Billing: purchase requested for coins1500000", Play.Run("click 170 550"));
		// Two drags back bring card0 to the first place again, and its SKU is noads.
		Assert.Contains("Billing: purchase requested for noads", Play.Run("drag 100 400 1200 400\ndrag 100 400 1200 400\nclick 170 550"));
	}

	[Fact]
	public void MenuPurchasesAskBillingAndGrantNothingUnpaid()
	{
		Play.Start("MenuPage");
		// No purchase answer is given, so billing reports noads unpaid and nothing is saved.
		string output = Play.Run(Ready + "tap NoAds\ntap GetCoins_Btn\nprefs");
		Assert.Contains("Billing: purchase requested for noads", output);
		Assert.Contains("Billing: noads not paid", output);
		// The special offer's SKU is the one its texture shows.
		Assert.Contains("Billing: purchase requested for " + GameObject.Find("GetCoins_Btn").guiTexture.texture.name, output);
		// Only the prefs dump after the taps is searched: no NoAds key was written.
		Assert.DoesNotContain("NoAds", output.Substring(output.IndexOf("> prefs")));
	}

	[Fact]
	public void PaidAnswersAreGrantedOnceAlsoAfterLeavingTheStore()
	{
		// A run before this one, whose billing object is gone, must not grant too.
		Play.Start("MenuPage");
		Play.Run("frames 1");
		Play.Start("MenuPage", "moneyInTheBank=1000", "unlockdGuns=2", "TotalUnlockedEnvironments=1");
		// Store, then Back, so the store's billing object is gone before the purchases succeed.
		Assert.Contains("GUITexture NoAdsBuyBtn", Play.Run(Ready + "tap Plus_Btn\nframes 30\n" + Ready + "show\ntap Back_Btn\nframes 30\n" + Ready));
		foreach (string sku in new[] { "coins75000", "unlockallguns", "unlockalllevels", "noads" })
			GoogleIABManager.purchaseSucceeded(sku);
		// Settings and Back reload the menu, so its label and NoAds button come from the granted
		// save.
		string output = Play.Run("prefs\ntap Settings_Btn\nframes 30\n" + Ready + "tap Back_Btn\nframes 30\n" + Ready + "show");
		// 1000 + 75000 = 76000 shows the coins were granted once, by one listener only.
		Assert.Contains("moneyInTheBank = 76000\n", output);
		Assert.Contains("unlockdGuns = 10", output);
		Assert.Contains("TotalUnlockedEnvironments = 3", output);
		Assert.Contains("NoAds = true", output);
		Assert.Contains("Label '76000' money", output);
		Assert.DoesNotContain("GUITexture NoAds NoAds", output);
		// The Store no longer offers No Ads; the rest of its board stays.
		output = Play.Run("tap Plus_Btn\nframes 30\n" + Ready + "show");
		Assert.DoesNotContain("GUITexture NoAdsBuyBtn", output);
		Assert.Contains("GUITexture LUnlockBuyBtn LUnlockBuyBtn (668.2, 581, 213, 91)", output);
	}

	[Fact]
	public void MoreGamesAndTheTitleAdReachTheAdsService()
	{
		Play.Start("TitlePage");
		Assert.Contains("Ads: interstitial ad (MENU)", Play.Run("frames 1"));
		foreach (string scene in new[] { "MenuPage", "SettingPage", "HelpPage" })
			Assert.Contains("Ads: more games page", Tap(scene, "Moregames_Btn"));
	}

	[Fact]
	public void DraggingTurnsTheModelsAndTheyKeepASlowSpin()
	{
		Play.Start("MenuPage");
		Play.Run(Ready);
		float car = Yaw("Car");
		Play.Run("drag 500 350 540 350");
		// Turn keeps this a signed angle across the wrap: from 350 to 10 it gives (-340 + 540) %
		// 360 - 180 = 20.
		Assert.True(Turn(car, Yaw("Car")) < -15);
		// After 300 frames the drag's turn has died out, leaving a slow spin of 2.5..3.5 degrees
		// per 60 frames.
		Play.Run("frames 300");
		car = Yaw("Car");
		Play.Run("frames 60");
		Assert.InRange(Turn(car, Yaw("Car")), 2.5f, 3.5f);

		float truck = Yaw("Truck");
		// A touch moved 10 pixels and lifted also turns the model, by over 30 degrees.
		Play.Run("touch 0 500 350\nmove 0 510 350\nlift 0\nframes 30");
		Assert.True(Turn(truck, Yaw("Truck")) < -30);
		// The truck gets 600 frames to settle before its spin is measured.
		Play.Run("frames 600");
		truck = Yaw("Truck");
		Play.Run("frames 60");
		Assert.InRange(Turn(truck, Yaw("Truck")), 2.5f, 3.5f);
	}

	[Fact]
	public void ArrowBobsAndTheBackdropFillsTheScreen()
	{
		Play.Start("MenuPage");
		Play.Run("frames 27");
		// At frame 27 the arrow is near the top of its bob.
		Assert.InRange(GameObject.Find("Arrow").transform.position.y, 0.015f, 0.025f);
		Play.Run("frames 81");
		// At frame 108 it is back near its rest height.
		Assert.InRange(GameObject.Find("Arrow").transform.position.y, -0.05f, 0.05f);
		// Camera view 16 x 10 (orthographicSize 5, 1280x800) over a sprite of 8 x 4.
		Vector3 scale = GameObject.Find("Backdrop").transform.localScale;
		// 16 / 8 = 2 across and 10 / 4 = 2.5 up: each axis is scaled on its own, so the sprite is
		// stretched to fill.
		Assert.Equal(2f, scale.x, 3);
		Assert.Equal(2.5f, scale.y, 3);
	}
}
