using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests
{
	// Finger 0 held on the shoot button, and its lift.
	const string Shoot = "touch 0 1000 620\n";
	const string Lift = "lift 0\n";
	// The OK buttons of the wave complete and wave failed panels once they have slid in.
	const string WonOk = "click 675 662\n";
	const string FailedOk = "click 646 509\n";

	// Starts the arena (1 City, 2 Stadium, 3 Desert) on WAVE, the help already shown, 3 guns
	// unlocked with gun 2 in hand and 1000 coins.
	static void Start(int arena, int wave, params string[] more)
	{
		string scene = new[] { "LevelCity", "LevelStadium", "LevelDesert" }[arena - 1];
		Play.Start(scene, new[] { "ShownGameHelp=1", "SelectedSceneNoFromSelectLevelPage=" + arena, "unlockdGuns=3", "currentGunActive=2", "moneyInTheBank=1000" }
			.Concat(Enumerable.Range(1, 3).SelectMany(a => new[] { "currentWaveNoScene" + a + "=", "savedWaveNumber_Scene" + a + "=" }.Select(k => k + (a == arena ? wave : 1))))
			.Concat(more).ToArray());
	}

	static GameStateHandler Game { get { return GameStateHandler.SharedInstance; } }

	static int Count(string name) { return Engine.objects.Count(o => o.name == name && o.activeInHierarchy); }

	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	// Counts the wave's kills as made and runs the frames the panel takes to slide in.
	static string Win(int kills, int specials)
	{
		Play.Run("frames 1");
		Game.noOfZombiesKilled = kills;
		Game.specialZombiesKilled = specials;
		return Play.Run("frames 60\nshow");
	}

	static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	[Fact]
	public void ZombiesSpawnPerTheWaveTableAtMostThreeAlive()
	{
		Start(1, 1);
		Play.Run("frames 130");
		Assert.Equal(0, Count("SpecialZombie(Clone)"));
		Assert.Equal(2, Count("Zombie(Clone)"));

		// Desert wave 3 has specials: the third zombie stops the spawning; after a kill, both
		// kinds are due but only one more comes.
		Start(3, 3);
		Play.Run("frames 100");
		// The special zombie runs at once (16 ahead); only the first zombie rose.
		Assert.Equal("zombi_run", GameObject.Find("SpecialZombie(Clone)").animation.playing);
		Assert.Equal(1, Count("RiseEffect(Clone)"));
		Play.Run("frames 140");
		Assert.Equal(1, Count("SpecialZombie(Clone)"));
		Assert.Equal(3, Game.liveZombieCount);
		Play.Run(Shoot + "frames 20\n" + Lift + "frames 5");
		Assert.Equal(1, Game.noOfZombiesKilled + Game.specialZombiesKilled);
		Assert.Equal(3, Game.liveZombieCount);
		Assert.Equal(4, Count("SpecialZombie(Clone)") + Count("Zombie(Clone)"));

		// Desert wave 2 under steady fire: its second special still comes, late in the wave.
		Start(3, 2);
		Play.Run(Shoot + "frames 600\n" + Lift);
		Assert.Equal(2, Game.specialZombiesKilled);
	}

	[Fact]
	public void ZombieRisesWalksAttacksAndDiesToShotsPayingCoins()
	{
		Start(1, 1);
		Play.Run("frames 70");
		GameObject zombie = GameObject.Find("Zombie(Clone)");
		Assert.Equal("zombi_arise-01", zombie.animation.playing);
		Assert.Equal(1, Count("RiseEffect(Clone)"));
		Play.Run("frames 150");
		Assert.Equal("zombi_walk", zombie.animation.playing);
		Assert.True(zombie.transform.position.z < 8);
		Play.Run("frames 120");
		Assert.Equal("zombi_attack", zombie.animation.playing);
		Assert.InRange(zombie.transform.position.z, 1.9f, 2.1f);
		Play.Run("frames 110");
		Assert.Equal(270, GameObject.Find("healthBar").guiTexture.pixelInset.width);

		// Three level shots in the body.
		Play.Run(Shoot + "frames 25\n" + Lift);
		Assert.Equal(1, Game.noOfZombiesKilled);
		Assert.Equal(0, Game.headShots);
		Assert.StartsWith("zombi_death", zombie.animation.playing);
		Assert.Null(zombie.GetComponent<FollowScript>());
		Assert.Equal(1100, Pref("moneyInTheBank"));
		Assert.Equal(1100, Game.moneyInTheBank);
	}

	[Fact]
	public void ControlsShootZoomChangeGunMoveAndLook()
	{
		Start(1, 1);
		// A finger dragged a pixel up on the screen lifts the view onto the rising zombie's head.
		Play.Run("frames 70\ntouch 0 800 300\nmove 0 800 299\n" + Lift + Shoot + "frames 40\n" + Lift);
		Assert.True(Game.noOfZombiesKilled >= 1);
		Assert.True(Game.headShots >= Game.noOfZombiesKilled);
		Assert.Equal(1000 + 100 * Game.noOfZombiesKilled, Pref("moneyInTheBank"));

		Play.Run("touch 0 1160 730\n" + Lift);
		float first = Camera.main.fieldOfView;
		Play.Run("touch 0 1160 730\n" + Lift);
		Assert.Equal(90, first + Camera.main.fieldOfView);
		Assert.NotEqual(first, Camera.main.fieldOfView);

		Assert.Contains("Texture MP6K", Play.Run("show"));
		Assert.Contains("Texture Wader", Play.Run("touch 0 1160 530\n" + Lift + "show"));
		Assert.Contains("Texture CZ_65", Play.Run("touch 0 1160 530\n" + Lift + "show"));

		Play.Run("touch 0 160 640\nmove 0 160 560\nframes 30\n" + Lift);
		Assert.InRange(At("FPS_Player").z, 1.9f, 2.2f);
		Assert.Equal(0, At("FPS_Player").x, 2);

		Play.Run("touch 0 800 300\nmove 0 805 300\nframes 5\n" + Lift);
		Assert.InRange(Camera.main.transform.eulerAngles.y, 10, 90);
		// A second finger looks while the first holds the joystick.
		float yaw = Camera.main.transform.eulerAngles.y;
		Play.Run("touch 0 160 640\ntouch 1 800 300\nmove 1 795 300\nframes 5\nlift 1\n" + Lift);
		Assert.InRange(Camera.main.transform.eulerAngles.y, yaw - 40, yaw - 10);
	}

	[Fact]
	public void DamageShrinksTheBarAndDeathShowsTheFailedPanelOnce()
	{
		Start(1, 1);
		PlayerPrefs.SetFloat("playerHealth", 20);
		GUITexture bar = GameObject.Find("healthBar").guiTexture;
		Play.Run("frames 440");
		Assert.Equal(150, bar.pixelInset.width);
		Assert.False(Game.LevelFailed);
		Assert.True(Camera.main.audio.isPlaying);
		string output = Play.Run("frames 150\nshow");
		Assert.True(Game.LevelFailed);
		Assert.Equal(0, bar.pixelInset.width);
		Assert.Contains("Texture WaveFailed_Bg (163, 118, 973, 573)", output);
		Assert.True(GameObject.Find("WaveFailed").audio.isPlaying);
		Assert.False(Camera.main.audio.enabled);

		// Pause, Exit, No, Resume, and more blows on the dead player: the bar stays empty and the
		// panel stays in place.
		output = Play.Run("click 40 35\nclick 481 398\nframes 60\nclick 782 490\nframes 2\nclick 171 398\nframes 40\nshow");
		Assert.Equal(0, bar.pixelInset.width);
		Assert.Contains("Texture WaveFailed_Bg (163, 118, 973, 573)", output);
		output = Play.Run("frames 120\n" + FailedOk);
		Assert.Contains("Scene UpgradePage", output);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseFreezesPlayAndItsButtonsWork()
	{
		Start(1, 1);
		Play.Run("frames 200\nclick 40 35");
		Assert.Equal(0, Time.timeScale);
		Vector3 zombie = At("Zombie(Clone)");
		float volume = AudioListener.volume;
		string output = Play.Run("frames 60\nclick 762 398\nclick 1075 398");
		Assert.Equal(zombie, At("Zombie(Clone)"));
		Assert.Equal(1 - volume, AudioListener.volume);
		Assert.Contains("Ads: more games page", output);
		Play.Run("click 762 398");

		// Exit, No: back on the pause menu; Resume, and the slide-in's queued freeze stays off.
		output = Play.Run("click 481 398\nframes 60\nshow\nclick 782 490\nframes 2\nshow");
		Assert.Contains("Button Yes (418, 460, 160, 60)", output);
		Assert.Contains("Button Resume", output.Substring(output.LastIndexOf("> show")));
		Play.Run("click 171 398\nframes 180");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(zombie, At("Zombie(Clone)"));
		// No pressed while the panel still slides in: the same, and Pause works afterwards.
		Play.Run("click 40 35\nclick 481 398\nframes 34\nclick 782 490\nframes 2\nclick 171 398\nframes 180");
		Assert.Equal(1, Time.timeScale);

		// Exit, Yes: the menu, with time running.
		output = Play.Run("click 40 35\nclick 481 398\nframes 60\nclick 498 490");
		Assert.Contains("Scene MenuPage", output);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WaveCompleteShowsTheStatisticsAndOkStoresTheNextWave()
	{
		Start(1, 1);
		string output = Play.Run(Shoot + "frames 240\n" + Lift + "frames 60\nshow");
		int kills = Game.noOfZombiesKilled, bank = Game.moneyInTheBank;
		Assert.True(kills >= 3);
		Assert.Contains("Label '1' wave", output);
		Assert.Contains("Label '" + kills + "' stats", output);
		Assert.Contains("Label '" + bank + "' bank", output);
		Assert.Equal(1000 + 100 * kills, bank);
		Assert.Contains("Ads: share dialog", Play.Run("click 1013 663"));
		output = Play.Run(WonOk);
		Assert.Contains("Scene UpgradePage", output);
		Assert.Equal(2, Pref("currentWaveNoScene1"));
		Assert.Equal(2, Pref("savedWaveNumber_Scene1"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WaveIsWonOnlyWithItsSpecialZombiesKilled()
	{
		Start(2, 1);
		Assert.DoesNotContain("WaveComplete_Bg", Win(5, 0));
		Assert.False(Game.PlayerWin);
		Assert.Contains("Texture WaveComplete_Bg", Win(5, 1));
	}

	[Fact]
	public void OkStoresTheNextWaveOfTheStadiumAndTheDesert()
	{
		Start(2, 1);
		Win(5, 1);
		Assert.Contains("Scene UpgradePage", Play.Run(WonOk));
		Assert.Equal(2, Pref("currentWaveNoScene2"));
		Assert.Equal(2, Pref("savedWaveNumber_Scene2"));

		Start(3, 2);
		Win(8, 2);
		Assert.Contains("Scene UpgradePage", Play.Run(WonOk));
		Assert.Equal(3, Pref("currentWaveNoScene3"));
		Assert.Equal(3, Pref("savedWaveNumber_Scene3"));
	}

	[Fact]
	public void CitySecondWaveWithTwoGunsShowsTheGunUpgradePage()
	{
		Start(1, 2, "unlockdGuns=2");
		Win(5, 1);
		// OK soon after the panel arrived: its queued pause freezes play under the page.
		string output = Play.Run(WonOk + "frames 150\nshow");
		Assert.DoesNotContain("Scene ", output);
		Assert.Contains("GUITexture GunUpgradePage", output);
		Assert.DoesNotContain("Texture WaveComplete_Bg", output);
		Assert.Equal(3, Pref("currentWaveNoScene1"));
		// Tapping the page opens the upgrade screen as from a level (its Back goes to level
		// select), with time running; the flags earlier runs left are cleared first.
		GameEnums.prevScreen = "MenuPage";
		GameEnums.isBackButtonPressed = GameEnums.isBackFromLevel = false;
		Assert.Contains("Scene UpgradePage", Play.Run("tap GunUpgradePage"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("LevelSelectPage", UpgradePage.previousPage);
	}

	[Fact]
	public void LastWaveUnlocksTheNextArenaAndOpensTheMenu()
	{
		Start(1, 3);
		Win(7, 1);
		Assert.Contains("Scene MenuPage", Play.Run(WonOk));
		Assert.Equal(2, Pref("TotalUnlockedEnvironments"));
		Assert.Equal(1, Pref("currentWaveNoScene1"));
		Assert.Equal(1, Pref("savedWaveNumber_Scene1"));
		// Level select reads the wave tables at the saved wave.
		Application.LoadLevel("LevelSelectPage");
		Assert.Contains("Scene LevelSelectPage", Play.Run("frames 2"));

		Start(2, 3, "TotalUnlockedEnvironments=2");
		Win(9, 2);
		Assert.Contains("Scene MenuPage", Play.Run(WonOk));
		Assert.Equal(3, Pref("TotalUnlockedEnvironments"));

		Start(3, 3, "TotalUnlockedEnvironments=3");
		Win(10, 2);
		string output = Play.Run(WonOk);
		Assert.Contains("Scene MenuPage", output);
		Assert.DoesNotContain("Scene UpgradePage", output);
	}

	[Fact]
	public void HelpShowsItsHintsInOrderOnTheFirstVisitOnly()
	{
		Start(1, 1, "ShownGameHelp=0");
		Assert.Contains("GUITexture Welcome(Clone)", Play.Run("frames 2\nshow"));
		// The Welcome hint fades by itself; the shoot button does nothing before its hint.
		string output = Play.Run("frames 100\n" + Shoot + "frames 20\n" + Lift + "show");
		Assert.Contains("GUITexture Move(Clone)", output);
		Assert.Equal(0, Game.noOfZombiesKilled);
		string[] taps = { "touch 0 160 640", "touch 0 1160 730", Shoot + "frames 30", "touch 0 1010 450", "touch 0 1160 530" };
		string[] next = { "Zoom", "Shoot", "Reload", "GunChange" };
		for (int i = 0; i < taps.Length; i++)
		{
			output = Play.Run(taps[i] + "\n" + Lift + "frames 45\nshow");
			if (i < next.Length) Assert.Contains("GUITexture " + next[i] + "(Clone)", output);
			// The zombies that have risen stand at their spawn points until the help is over.
			if (i == 3) Assert.All(Engine.objects.Where(o => o.GetComponent<FollowScript>()), z => Assert.Equal(0, z.transform.position.z % 8));
		}
		Assert.Equal(0, Engine.objects.Count(o => o.name.EndsWith("(Clone)") && o.guiTexture));
		Assert.Equal(1, Game.noOfZombiesKilled);
		Assert.Equal(1, Pref("ShownGameHelp"));
		GameObject walker = Engine.objects.First(o => o.GetComponent<FollowScript>());
		Vector3 zombie = walker.transform.position;
		Play.Run("frames 30");
		Assert.NotEqual(zombie, walker.transform.position);

		Application.LoadLevel("LevelCity");
		Assert.DoesNotContain("Welcome(Clone)", Play.Run("frames 2\nshow"));
	}

	[Fact]
	public void TriggersRevealMonstersDropTheCrateAndPushTheCart()
	{
		Start(1, 1);
		Play.Run("frames 1");
		Assert.Null(GameObject.Find("Monster1"));
		Assert.Null(GameObject.Find("TrapMonster"));
		Assert.Equal(0, At("Cart").x);
		Play.Run("touch 0 160 640\nmove 0 160 560\nframes 75\n" + Lift);
		Assert.NotNull(GameObject.Find("Monster1"));
		Assert.NotNull(GameObject.Find("Monster2"));
		Assert.Null(GameObject.Find("MonsterTrigger"));
		Assert.Null(GameObject.Find("TrapMonster"));
		Assert.True(At("Cart").x > 0);
		Assert.Null(GameObject.Find("Crate").rigidbody);
		float y = At("Crate").y;
		Play.Run("frames 10");
		Assert.Equal(y, At("Crate").y);
	}
}
