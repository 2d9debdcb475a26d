// Scene builder of the three arenas. The player stands at the origin looking along +z with the
// camera 1.6 high: a level shot hits a zombie's body (0 to 1.7 high), a look a little up hits
// its head (1.7 to 2.2). The zombies rise at spawn points 8, 16 and 24 ahead; on the way there
// lie a monster trigger, a cart a walk-in pushes aside and a crate dropping into a trigger.
using UnityEngine;

public static partial class Scenes
{
	static void Arena(string name)
	{
		GameObject player = Body("FPS_Player", null, Vector3.zero, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		player.tag = "Player";
		player.AddComponent<Rigidbody>();
		player.AddComponent<FPSPlayer>();
		player.AddComponent<FPSRigidBodyWalker>();
		GameObject camera = Child("FPS_Camera", player, new Vector3(0, 1.6f, 0));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = Sound("music");
		music.loop = true;
		camera.AddComponent<SmoothMouseLook>();
		GameObject coins = Child("coinEffect1", camera, Vector3.zero);
		coins.AddComponent<PointController>();
		coins.SetActive(false);
		Add<PlayerWeapons>("FPS_Weapons").gameObject.AddComponent<WeaponBehavior>();

		// The touch controls, where Controller reads their touches (1280x800 from the top-left).
		Controller controller = Add<Controller>("Controller");
		controller.shootBtn = Pad("shootBtn", 934.65f, 564.57f, 149, 143);
		controller.zoomBtn = Pad("zoomBtn", 1113.89f, 676.5f, 104, 104);
		controller.gunBtn = Pad("gunBtn", 1113.89f, 483.44f, 104, 104);
		controller.reload_Btn = Pad("reload_Btn", 960, 400, 104, 104);
		controller.reloadStrip = Pad("reloadStrip", 940, 510, 144, 16);
		controller.blackBgRight = Pad("blackBgRight", 900, 380, 380, 420);
		controller.joyStick = Pad("JoyStick", 60, 540, 200, 200);
		Pad("healthBar", 84, 14, 300, 28).gameObject.AddComponent<PlayerHealth>();
		UIGunsScript guns = Add<UIGunsScript>("UIGuns");
		guns.Sword = Tex("Sword"); guns.CZ_65 = Tex("CZ_65"); guns.MP6K = Tex("MP6K"); guns.Wader = Tex("Wader"); guns.G_36 = Tex("G_36");
		guns.HeavyScar = Tex("HeavyScar"); guns.AR_57 = Tex("AR_57"); guns.AKG_468 = Tex("AKG_468"); guns.Hamr_69 = Tex("Hamr_69"); guns.M4_A1 = Tex("M4_A1");

		Add<GameStateHandler>("GameStateHandler");
		Add<LeanTweenManager>("LeanTweenManager");
		PausePage pause = Add<PausePage>("PausePage");
		pause.Bg = Tex("Pause_Shade"); pause.Pause_Bg = Tex("Pause_Bg"); pause.Exit_Button = Tex("Exit");
		pause.Resume_Button = Tex("Resume"); pause.MoreGames_Button = Tex("MoreGames"); pause.Sound_Button = Tex("Sound"); pause.Help_Button = Tex("Help");
		Add<Pause_Btn>("Pause_Btn").Pause_Button = Tex("Pause");
		AreUSure sure = Add<AreUSure>("AreUSure");
		sure.Bg = Tex("AreUSure_Bg"); sure.Yes_Button = Tex("Yes"); sure.No_Button = Tex("No");
		WaveComplete complete = Add<WaveComplete>("WaveComplete");
		complete.Bg = Tex("WaveComplete_Bg"); complete.Ok_Button = Tex("Ok"); complete.Share_Button = Tex("Share");
		complete.Mission_Stats = Tex("Mission_Stats"); complete.Wave_Rewards = Tex("Wave_Rewards"); complete.blackBg = Tex("blackBg");
		complete.Ok_Button_Guistyle = Style("ok"); complete.guiStyle1 = Style("stats"); complete.guiStyle2 = Style("wave"); complete.guiStyleMoneyInThebank = Style("bank");
		WaveFailed failed = Add<WaveFailed>("WaveFailed");
		failed.Bg = Tex("WaveFailed_Bg"); failed.Ok_Btn = Tex("Ok"); failed.blackBg = Tex("blackBg"); failed.Ok_Button_Guistyle = Style("ok");
		AudioSource failure = failed.gameObject.AddComponent<AudioSource>();
		failure.clip = new AudioClip("failure", 3);
		failure.playOnAwake = false;
		if (name == "LevelCity")
		{
			// Hidden by WaveComplete until wave 2 is won with fewer than 3 guns.
			Pad("GunUpgradePage", 240, 100, 800, 600).gameObject.AddComponent<GunUpgradePage>();
			Add<NewInGameHelp>("InGameHelp").hints = new[] { Hint("Welcome", 1), Hint("Move", 0), Hint("Zoom", 0), Hint("Shoot", 0), Hint("Reload", 0), Hint("GunChange", 0) };
		}

		for (int i = 0; i < 3; i++)
		{
			GameObject point = new GameObject("Spawn_Point" + (i + 1));
			point.tag = "Spawn_Points";
			point.transform.position = new Vector3(0, 0, 8 + 8 * i);
		}
		ZombieSpawner spawner = Add<ZombieSpawner>("ZombieSpawner");
		GameObject rise = Engine.MakePrefab(new GameObject("RiseEffect"));
		// Zombie flesh does not push the cart (ShooterColliderScript); special zombies keep their tag.
		spawner.zombies = new[] { Zombie("Zombie", "Flesh", rise) };
		spawner.specialZombies = new[] { Zombie("SpecialZombie", "SpecialZombies", rise) };
		spawner.delayToSpawn_NormalZombies = 1;
		spawner.delayToSpawn_SpecialZombies = 1.5f;

		// Walking forward the player enters the monster trigger (z 3), then the cart's trigger (z 5).
		MonsterTrigger trigger = Body("MonsterTrigger", null, new Vector3(0, 0, 3), new Vector3(0, 1, 0), new Vector3(4, 2, 1), true).AddComponent<MonsterTrigger>();
		trigger.npcsToTrigger = new[] { Body("Monster1", null, new Vector3(-3, 0, 10), new Vector3(0, 1, 0), new Vector3(1, 2, 1), false), Body("Monster2", null, new Vector3(3, 0, 10), new Vector3(0, 1, 0), new Vector3(1, 2, 1), false) };
		Add<MonsterItemTrap>("ItemTrap").npcsToTrigger = new[] { Body("TrapMonster", null, new Vector3(-3, 0, 14), new Vector3(0, 1, 0), new Vector3(1, 2, 1), false) };
		GameObject cart = new GameObject("Cart");
		cart.transform.position = new Vector3(0, 0, 5);
		cart.AddComponent<Rigidbody>();
		Body("ShooterCollider", cart, Vector3.zero, new Vector3(0, 1, 0), new Vector3(2, 2, 1), true).AddComponent<ShooterColliderScript>();
		GameObject crate = Body("Crate", null, new Vector3(-3, 3, 4), Vector3.zero, Vector3.one, false);
		crate.AddComponent<Rigidbody>().velocity = new Vector3(0, -2, 0);
		crate.AddComponent<SelfRemoveRigidBody>();
		Body("CrateStop", null, new Vector3(-3, 0, 4), Vector3.zero, new Vector3(2, 0.5f, 2), true);
	}

	// A GUITexture at a rect of the 1280x800 layout counted from the top-left.
	static GUITexture Pad(string name, float x, float y, float w, float h)
	{
		return Gui(name, x / 1280, (800 - y - h) / 800, w, h);
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	// An object with a box collider.
	static GameObject Body(string name, GameObject parent, Vector3 position, Vector3 center, Vector3 size, bool trigger)
	{
		GameObject go = parent ? Child(name, parent, position) : new GameObject(name);
		if (!parent) go.transform.position = position;
		Collider c = go.AddComponent<Collider>();
		c.center = center;
		c.size = size;
		c.isTrigger = trigger;
		return go;
	}

	// A hint of the in-game help: a picture that fades out after stayTime or a tap on its control.
	static GameObject Hint(string name, float stayTime)
	{
		GUITexture g = Pad(name, 390, 250, 500, 200);
		g.gameObject.AddComponent<FadeMeOut>().stayTime = stayTime;
		return Engine.MakePrefab(g.gameObject);
	}

	static GameObject Zombie(string name, string tag, GameObject rise)
	{
		GameObject z = Body(name, null, Vector3.zero, new Vector3(0, 0.85f, 0), new Vector3(1, 1.7f, 1), false);
		z.tag = tag;
		FollowScript f = z.AddComponent<FollowScript>();
		f.walkAnimations = new[] { "zombi_walk", "zombi_run" };
		f.attackAnimations = new[] { "zombi_attack" };
		f.walkSounds = new[] { Sound("zombie_walk") };
		f.attackSounds = new[] { Sound("zombie_attack") };
		f.dieSounds = new[] { Sound("zombie_die") };
		f.distanceFromTarget = 2;
		f.riseFromHellEffdect = rise;
		z.AddComponent<NavMeshAgent>().speed = 3;
		Animation a = z.AddComponent<Animation>();
		foreach (string clip in new[] { "zombi_walk", "zombi_run", "zombi_attack", "zombi_arise-01", "zombi_death1", "zombi_death2" })
			a.AddClip(new AnimationClip(clip), clip);
		a.clip = a.GetClip("zombi_walk");
		z.AddComponent<AudioSource>();
		GameObject head = Body("Head", z, new Vector3(0, 1.95f, 0), Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f), false);
		head.tag = "Flesh";
		head.AddComponent<HeadShotDetector>();
		return Engine.MakePrefab(z);
	}
}
