// Scene builders of the menu screens.
using UnityEngine;

public static partial class Scenes
{
	static void MenuPage()
	{
		Gui("Down_Strip", 0, 0, 1280, 96);
		TopBar();
		Plus();
		Gui("Title_1", 0.3f, 0.6f, 512, 160);
		Gui("Missions_Btn", 0.05f, 0.3f, 300, 100);
		Gui("Weapons_Btn", 0.05f, 0.15f, 300, 100);
		Gui("Upgrade_Bg", 0.62f, 0.15f, 440, 400).gameObject.AddComponent<RandomTextureChanger>().texture = new[] { Tex("upgrade1"), Tex("upgrade2") };
		Gui("Upgrade_Btn", 0.66f, 0.2f, 220, 80);
		Gui("GetCoins_Btn", 0.66f, 0.4f, 300, 140).gameObject.AddComponent<TextureSelector>().texture = new[] { Tex("specialoffer1"), Tex("specialoffer2") };
		Gui("Settings_Btn", 0.01f, 0.01f, 80, 80);
		Gui("Moregames_Btn", 0.09f, 0.01f, 80, 80);
		Gui("NoAds", 0.17f, 0.01f, 120, 70);
		Gui("RateUs", 0.45f, 0.01f, 160, 70);
		MenuPage page = Add<MenuPage>("MenuPage");
		page.guiStyleTextForMoney = Style("money");
		page.buttonSound = Sound("button");

		// Scenery: an orthographic camera, two turning models, a bobbing arrow and a backdrop
		// stretched to the screen.
		Camera camera = Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.orthographicSize = 5;
		Model<CarRotator>("Car");
		Model<RotateMe>("Truck");
		Add<SpriteRenderer>("Arrow").gameObject.AddComponent<UpDown>();
		SpriteRenderer backdrop = Add<SpriteRenderer>("Backdrop");
		backdrop.sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(8, 4, 0)) };
		backdrop.gameObject.AddComponent<SpriteStretch>().stretchDirection = SpriteStretch.Stretch.Both;
	}

	static void SettingPage()
	{
		Gui("OBMENO", 0.3f, 0.55f, 512, 200);
		Gui("Down_Strip", 0, 0, 1280, 96);
		TopBar();
		Plus();
		Gui("Sound_Icon", 0.33f, 0.3f, 100, 100);
		Gui("Sound_Text", 0.42f, 0.3f, 256, 100);
		Gui("Reset_Btn", 0.4f, 0.12f, 256, 80);
		Gui("Help_Btn", 0.01f, 0.01f, 80, 80);
		Gui("Moregames_Btn", 0.09f, 0.01f, 80, 80);
		SettingPage page = Add<SettingPage>("SettingPage");
		page.guiStyleTextForMoney = Style("money");
		page.buttonSound = Sound("button");
	}

	static void HelpPage()
	{
		Gui("Help_Screen", 0.1f, 0.13f, 1024, 560);
		TopBar();
		Plus();
		Gui("Setting_Btn", 0.01f, 0.01f, 80, 80);
		Gui("Moregames_Btn", 0.09f, 0.01f, 80, 80);
		Add<HelpPage>("HelpPage").guiStyleTextForMoney = Style("money");
	}

	static void Store()
	{
		Gui("MenuBg", 0, 0, 1280, 800);
		TopBar();
		Gui("Bank_Bg", 0.76f, 0.89f, 300, 80);
		new GameObject("Slider").transform.position = new Vector3(0.5f, 0.5f, 0);
		// The product cards: 260x400 each, 300 apart, in a strip at (40, 190) of the layout; the
		// first four show, a drag brings the others in.
		SwipeManager cards = Add<SwipeManager>("SwipeManager");
		cards.x1 = 40; cards.x2 = 190; cards.x3 = 1200; cards.x4 = 420;
		cards.levels = new Texture[7];
		cards.buyBtn = Tex("buy");
		cards.TEX_GLOW = Tex("glow");
		for (int i = 0; i < 7; i++)
		{
			cards.levels[i] = Tex("card" + i);
			SwipeGUI card = Add<SwipeGUI>(i.ToString());
			card.transform.parent = cards.transform;
			card.transform.localPosition = new Vector3(i * 300, 0, 0);
			card.WidthOfGUITexture = 260; card.HeightOfGUITexture = 400;
			card.x1 = 60; card.x2 = 340;
			card.GlowOffsetX = -10; card.GlowOffsetY = -10; card.GlowWidth = 280; card.GlowHeight = 420;
		}

		// The store board: Store sizes its pieces and slides them to their places.
		Gui("StoreBg", 0, 0, 1280, 800);
		Gui("BoardBg", 0.25f, 0.2f, 640, 426);
		foreach (string name in new[] { "Title", "BackBtn", "HomeBtn", "LUnlockBtn", "LUnlockBuyBtn", "MoreGameBtn", "NoAdsBtn", "NoAdsBuyBtn", "SoundBtn" })
			Gui(name, 0.5f, -1, 0, 0);
		Add<Store>("Store");
		// After the board, so Store finds NoAdsBuyBtn before StorePage hides it once No Ads is bought.
		StorePage page = Add<StorePage>("StorePage");
		page.guiStyleTextForMoney = Style("money");
		page.buttonSound = Sound("button");
	}

	// The menus' top bar: strip, bank bar and Back.
	static void TopBar()
	{
		Gui("Up_Strip", 0, 0.88f, 1280, 96);
		Gui("HealthBar_Back", 0.78f, 0.9f, 260, 60);
		Gui("HealthBar_Front", 0.78f, 0.9f, 260, 60);
		Gui("Back_Btn", 0.01f, 0.89f, 100, 80);
	}

	// The store's plus button on its base, left of the bank bar.
	static void Plus()
	{
		Gui("Plus_Base", 0.72f, 0.9f, 70, 70);
		Gui("Plus_Btn", 0.725f, 0.905f, 60, 60);
	}

	// A model with its looping "Smoke" animation and the script that turns it.
	static void Model<T>(string name) where T : Component, new()
	{
		Add<T>(name).gameObject.AddComponent<Animation>().AddClip(new AnimationClip("Smoke"), "Smoke");
	}
}
