/*
 * Checks level select, the gun upgrade screen and loading, starting each with a new-game save from
 * Save and reading the host's show, prefs and scene output. Level select shows one arena at a
 * time: swipes move to the next, Next stores the arena shown and opens the upgrade screen, whose
 * Next opens Loading, which then loads that arena. The Unlock All dialogs count visits in static
 * GameEnums counters, so those tests set a counter before Play.Start.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class SelectTests
{
	// Level select: swipe to the next arena, Next, Instant Access, the pulsing Unlock All.
	const string Swipe = "drag 700 400 200 400", Next = "click 1116 697", InstantAccess = "click 486 700", UnlockAll = "click 130 760";

	// The save of a new game (one arena open, two guns, every wave at 1) with the given changes.
	static string[] Save(params string[] changes)
	{
		// With isLoadGame 0 level select shows currentWaveNo; with 1 it shows savedWaveNumber, as
		// the loaded-game test shows.
		string[] newGame = { "TotalUnlockedEnvironments=1", "unlockdGuns=2", "moneyInTheBank=250000", "isLoadGame=0", "SelectedSceneNoFromSelectLevelPage=1",
			"currentWaveNoScene1=1", "currentWaveNoScene2=1", "currentWaveNoScene3=1", "savedWaveNumber_Scene1=1", "savedWaveNumber_Scene2=1", "savedWaveNumber_Scene3=1" };
		// Changes come after the defaults, so a change wins only because a later line for the same
		// key overrides an earlier one.
		return newGame.Concat(changes).ToArray();
	}

	[Fact]
	public void EachArenaShowsItsWaveTargetRewardAndBarAndNextStoresTheArena()
	{
		// Arena 2 is open at wave 2, so the swipe lands on an unlocked arena whose wave differs
		// from the first.
		Play.Start("LevelSelectPage", Save("TotalUnlockedEnvironments=2", "currentWaveNoScene2=2"));
		string first = Play.Run("frames 2\nshow");
		// A swipe that only ends on Next opens nothing; a click does.
		Assert.DoesNotContain("Scene ", Play.Run("drag 700 300 1116 697\nframes 2"));
		string second = Play.Run(Swipe + "\nframes 2\nshow\n" + Next + "\nprefs");
		Assert.Contains("Label 'Wave-1' wave", first);
		Assert.Contains("Label 'Target: 3 Zombies To Kill' text", first);
		Assert.Contains("Label '300' money", first);
		Assert.Contains("Texture Bar_Top (217.2, 564.4, 0, 14)", first);
		Assert.Contains("Label 'Wave-2' wave", second);
		Assert.Contains("Label 'Target: 7 Zombies To Kill' text", second);
		Assert.Contains("Label '900' money", second);
		// The bar grows 254 pixels a wave: 0 at wave 1, 254 at wave 2, and 508 at wave 3 in the
		// next test.
		Assert.Contains("Texture Bar_Top (217.2, 564.4, 254, 14)", second);
		Assert.Contains("Scene UpgradePage", second);
		// Next stores the arena that was shown, 2, as the one to load.
		Assert.Contains("SelectedSceneNoFromSelectLevelPage = 2", second);
	}

	[Fact]
	public void ALoadedGameShowsAndStoresTheSavedWave()
	{
		// The saved wave 3 is shown even though currentWaveNoScene1 is 1, and Next copies it into
		// currentWaveNoScene1.
		Play.Start("LevelSelectPage", Save("isLoadGame=1", "savedWaveNumber_Scene1=3"));
		string output = Play.Run("frames 2\nshow\n" + Next + "\nprefs");
		Assert.Contains("Label 'Wave-3' wave", output);
		Assert.Contains("Label 'Target: 7 Zombies To Kill' text", output);
		Assert.Contains("Texture Bar_Top (217.2, 564.4, 508, 14)", output);
		Assert.Contains("currentWaveNoScene1 = 3", output);
	}

	[Fact]
	public void ALockedArenaShowsItsPriceAndOpensForThoseCoinsOrSendsToTheStore()
	{
		Play.Start("LevelSelectPage", Save());
		// Two swipes reach the locked third arena, where Next is disabled and Instant Access is
		// pressed.
		string third = Play.Run("frames 2\n" + Swipe + "\n" + Swipe + "\n" + Next + "\nframes 2\nshow\n" + InstantAccess + "\nprefs");
		Assert.Contains("GUITexture Lock2", third);
		Assert.Contains("Texture scene3Cost", third);
		Assert.Contains("Button next (disabled)", third);
		Assert.DoesNotContain("Scene UpgradePage", third);
		Assert.Contains("Scene Store", third);
		Assert.Contains("TotalUnlockedEnvironments = 1", third);
		// The third arena costs more than the 250000 in the bank, so nothing is spent and the
		// store opens.
		Assert.Contains("moneyInTheBank = 250000", third);
		// The store's Back returns to level select, the screen it came from.
		Assert.Contains("Scene LevelSelectPage", Play.Run("frames 100\ntap Back_Btn\nframes 30"));

		Play.Start("LevelSelectPage", Save());
		string second = Play.Run("frames 2\n" + Swipe + "\nframes 2\nshow");
		string bought = Play.Run(InstantAccess + "\nframes 2\nshow\nprefs");
		Assert.Contains("GUITexture Lock2", second);
		Assert.Contains("Texture scene2Cost", second);
		Assert.DoesNotContain("GUITexture Lock2", bought);
		Assert.Contains("Button next (1028", bought);
		Assert.Contains("Label '50000' money", bought);
		Assert.Contains("TotalUnlockedEnvironments = 2", bought);
		// 250000 - 50000: the second arena costs 200000, and Next turns clickable.
		Assert.Contains("moneyInTheBank = 50000", bought);
	}

	[Fact]
	public void UnlockAllLevelsAsksBillingFromItsButtonAndOnEveryThirdVisit()
	{
		// Zero makes this run the first visit; the dialog must wait for the third.
		GameEnums.menuPage_NativeCounter = 0;
		Play.Start("LevelSelectPage", Save());
		string first = Play.Run("frames 2\n" + UnlockAll);
		Play.Start("LevelSelectPage", Save());
		string second = Play.Run("frames 2");
		Play.Start("LevelSelectPage", Save());
		// The third visit shows the dialog, and answering yes asks billing just as the button
		// does.
		string third = Play.Run("frames 2\nanswer yes");
		Assert.Contains("Billing: purchase requested for unlockalllevels", first);
		Assert.DoesNotContain("Dialog", first + second);
		Assert.Contains("Dialog: Unlock All Levels", third);
		Assert.Contains("Billing: purchase requested for unlockalllevels", third);

		// Counter 2 would make this the third visit, but with every arena open there is no dialog,
		// no pulse and no purchase.
		GameEnums.menuPage_NativeCounter = 2;
		Play.Start("LevelSelectPage", Save("TotalUnlockedEnvironments=3"));
		string allOpen = Play.Run("frames 2\nshow\n" + UnlockAll);
		Assert.DoesNotContain("Dialog", allOpen);
		Assert.DoesNotContain("pingPong", allOpen);
		Assert.DoesNotContain("Billing", allOpen);
	}

	[Fact]
	public void SideButtonsSlideInAndTheLevelSelectButtonsOpenTheirScreens()
	{
		Play.Start("LevelSelectPage", Save());
		// At frame 10 the side buttons are still sliding, so clicks at their final places miss.
		string early = Play.Run("frames 10\nclick 37 366\nclick 28 478");
		string slid = Play.Run("frames 110\nshow\nclick 37 366\nclick 28 478");
		Assert.DoesNotContain("Ads: more games page", early);
		Assert.DoesNotContain("Scene SettingPage", early);
		Assert.Contains("Button moreGames (-5.6, 329.4, 87, 74)", slid);
		Assert.Contains("Button settings (-20.1, 442.3, 97, 72)", slid);
		Assert.Contains("Ads: more games page", slid);
		Assert.Contains("Scene SettingPage", slid);
		Play.Start("LevelSelectPage", Save());
		Assert.Contains("Scene Store", Play.Run("frames 2\nclick 1232 35"));
		Play.Start("LevelSelectPage", Save());
		Assert.Contains("Scene MenuPage", Play.Run("frames 2\nclick 50 116"));
	}

	[Fact]
	public void ChoosingAGunShowsItsInfoBuyingTakesItsPriceAndNextStartsLoading()
	{
		Play.Start("UpgradePage", Save());
		// The click chooses gun 3, so only its light and its info show.
		string chosen = Play.Run("frames 100\nclick 632 545\nframes 2\nshow");
		Assert.NotNull(GameObject.Find("GunLight3"));
		Assert.Null(GameObject.Find("GunLight1"));
		string output = Play.Run("tap Buy_Btn\nframes 2\ntap Next_Btn\nframes 25\nprefs");
		Assert.Contains("GUITexture gun3Info", chosen);
		Assert.DoesNotContain("GUITexture gun1Info", chosen);
		Assert.Contains("GUITexture Buy_Btn Buy_10000", chosen);
		Assert.Contains("Texture TEX_GLOW (532, 470", chosen);
		Assert.Contains("Scene Loading", output);
		// 250000 - 10000, the price on the Buy button.
		Assert.Contains("moneyInTheBank = 240000", output);
		// Buying moves the unlocked count from 2 to 3, and Next makes that gun the active one.
		Assert.Contains("unlockdGuns = 3", output);
		Assert.Contains("currentGunActive = 3", output);
	}

	[Fact]
	public void ALockedGunCannotStartAndBuyingItWithTooFewCoinsOpensTheStore()
	{
		Play.Start("UpgradePage", Save("moneyInTheBank=20000"));
		// A locked gun is chosen: Next neither opens Loading nor stores an active gun.
		string next = Play.Run("frames 100\nclick 848 545\nframes 2\ntap Next_Btn\nframes 25\nprefs");
		// 20000 is below this gun's price, so Buy opens the store and leaves the save unchanged.
		string buy = Play.Run("tap Buy_Btn\nframes 25\nprefs");
		Assert.DoesNotContain("Scene Loading", next);
		Assert.DoesNotContain("currentGunActive", next);
		Assert.Contains("Scene Store", buy);
		Assert.Contains("unlockdGuns = 2", buy);
		Assert.Contains("moneyInTheBank = 20000", buy);
	}

	[Fact]
	public void UnlockAllGunsAsksBillingFromItsButtonAndOnEveryThirdVisit()
	{
		// One makes this the second visit, with no dialog; the next run is the third.
		GameEnums.upgradePage_NativeCounter = 1;
		Play.Start("UpgradePage", Save());
		string second = Play.Run("frames 100\ntap UnlockAllGuns");
		Play.Start("UpgradePage", Save());
		string third = Play.Run("frames 2\nanswer yes");
		Assert.DoesNotContain("Dialog", second);
		Assert.Contains("Billing: purchase requested for unlockallguns", second);
		Assert.Contains("Dialog: Unlock All Guns", third);
		Assert.Contains("Billing: purchase requested for unlockallguns", third);

		GameEnums.upgradePage_NativeCounter = 2;
		// With 10 guns unlocked the third visit shows no dialog, and the button is gone.
		Play.Start("UpgradePage", Save("unlockdGuns=10"));
		string all = Play.Run("frames 2\nshow");
		Assert.DoesNotContain("Dialog", all);
		Assert.DoesNotContain("GUITexture UnlockAllGuns", all);
	}

	[Fact]
	public void UpgradeBackReturnsToLevelSelectAndSettingsAndStoreOpen()
	{
		Play.Start("LevelSelectPage", Save());
		string back = Play.Run("frames 2\n" + Next + "\nframes 100\ntap Back_Btn\nframes 25");
		// Only output after the upgrade scene opened is searched, so the level select first
		// started does not count.
		Assert.Contains("Scene LevelSelectPage", back.Substring(back.IndexOf("Scene UpgradePage")));
		Play.Start("UpgradePage", Save());
		Assert.Contains("Scene SettingPage", Play.Run("frames 100\ntap Settings_Btn\nframes 25"));
		Play.Start("UpgradePage", Save());
		Assert.Contains("Scene Store", Play.Run("frames 100\ntap Plus_Btn\nframes 25"));
	}

	[Fact]
	public void LoadingFillsTheBarThenOpensTheArenaChosenOnLevelSelect()
	{
		Play.Start("LevelSelectPage", Save("TotalUnlockedEnvironments=3"));
		// Two swipes choose the Desert; after the upgrade screen's Next, 60 frames of loading pass
		// before the bar is read.
		string output = Play.Run("frames 2\n" + Swipe + "\n" + Swipe + "\n" + Next + "\nframes 100\ntap Next_Btn\nframes 25\nframes 60\nshow");
		Assert.Contains("Scene Loading", output);
		Assert.Contains("Texture LoadingBar_Back (955, 790, 256, 8)", output);
		float filled = float.Parse(Regex.Match(output, @"Texture LoadingBar_Front \(955, 790, ([\d.]+), 8\)").Groups[1].Value);
		// Between 1 and 255 of the back's 256 pixels means loading has started but not ended.
		Assert.InRange(filled, 1, 255);
		string loaded = "";
		// Runs one frame at a time, up to 600, stopping at the first arena scene so its name can
		// be checked.
		for (int i = 0; i < 600 && !loaded.Contains("Scene Level"); i++) loaded += Play.Run("frames 1");
		Assert.Contains("Scene LevelDesert", loaded);
	}
}
