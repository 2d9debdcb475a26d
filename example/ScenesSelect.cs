// Scene builders of level select, weapon upgrade and loading.
using UnityEngine;

public static partial class Scenes
{
	// The three arenas drawn by LevelSelectPage's OnGUI; one lock serves the arena shown.
	static void LevelSelectPage()
	{
		Add<SwipeControl>("SwipeController");
		new GameObject("Levels");
		// Viewport (0.3125, 0.525) on the 1280x800 layout puts the lock's bottom-left corner at
		// pixel (400, 420), 160 pixels square.
		Gui("Lock2", 0.3125f, 0.525f, 160, 160);
		Add<LeanTweenManager>("LeanTweenManager");
		Add<GameStateHandler>("GameStateHandler");
		Add<LevelController>("LevelController").gameObject.AddComponent<AudioSource>().clip = Sound("music");
		LevelSelectPage page = Add<LevelSelectPage>("LevelSelectPage");
		// Each texture and style is a blank placeholder named after the field it fills.
		page.Buttons_GuiSkin = new GUISkin();
		page.SidePanel_Bg = Tex("SidePanel_Bg"); page.Up_Strip = Tex("Up_Strip"); page.HealthBar_Front = Tex("HealthBar_Front"); page.HealthBar_Back = Tex("HealthBar_Back");
		page.Side_Panel_Level_Bg_1 = Tex("Side_Panel_Level_Bg_1"); page.Side_Panel_Level_Bg_2 = Tex("Side_Panel_Level_Bg_2"); page.Side_Panel_Level_Bg_3 = Tex("Side_Panel_Level_Bg_3");
		page.Dot_1 = Tex("Dot_1"); page.Dot_2 = Tex("Dot_2"); page.Dot_3 = Tex("Dot_3"); page.Dot_Yellow = Tex("Dot_Yellow");
		page.Bar_Back = Tex("Bar_Back"); page.Bar_Top = Tex("Bar_Top"); page.scene2Cost = Tex("scene2Cost"); page.scene3Cost = Tex("scene3Cost");
		page.Plus_Base = Tex("Plus_Base"); page.Instant_Access_Btn = Tex("Instant_Access_Btn"); page.unlockAllLevels = Tex("unlockAllLevels");
		page.Settings_Btn = Tex("Settings_Btn"); page.Plus_Btn = Tex("Plus_Btn"); page.Back_Btn = Tex("Back_Btn"); page.Moregames_Btn = Tex("Moregames_Btn"); page.Next_Btn = Tex("Next_Btn");
		page.pingPong = Style("pingPong"); page.next_Btn_GuiStyle = Style("next"); page.mg_Btn_GuiStyle = Style("moreGames"); page.store_Btn_GuiStyle = Style("store");
		page.setting_Btn_GuiStyle = Style("settings"); page.back_Btn_GuiStyle = Style("back");
		page.textStyle = Style("wave"); page.textStyle1 = Style("text"); page.textStyle2 = Style("locked"); page.guiStyleTextForMoney = Style("money");
	}

	// Ten guns: a card each on the SwipeManager strip, with its info panel, model, light and Buy
	// picture; guns 3 to 10 cost coins.
	static void UpgradePage()
	{
		// Positions are viewport fractions. The top strip starts at 0.91 × 800 = 728 and, at 72
		// high, reaches the top edge.
		Gui("Up_Strip", 0, 0.91f, 1280, 72); Gui("Down_Strip", 0, 0, 1280, 72);
		Gui("HealthBar_Back", 0.0625f, 0.92f, 1100, 56); Gui("HealthBar_Front", 0.0703125f, 0.9275f, 940, 44);
		Gui("Title", 0.34375f, 0.82f, 400, 64); Gui("Lock2", 0.3f, 0.6f, 128, 128);
		Gui("Plus_Base", 0.9375f, 0.9275f, 56, 48); Gui("Plus_Btn", 0.95f, 0.94f, 28, 28);
		Gui("Back_Btn", 0.0125f, 0.82f, 66, 56);
		Gui("Moregames_Btn", 0, 0.495f, 88, 74); Gui("Settings_Btn", 0, 0.36f, 96, 72);
		Gui("UnlockAllGuns", 0.015625f, 0.1075f, 242, 64); Gui("Buy_Btn", 0.4375f, 0.1075f, 176, 64); Gui("Next_Btn", 0.84375f, 0.1025f, 176, 68);
		// Entry i belongs to gun i + 1. The first two guns are free, and gun 3 gets the Buy_10000
		// picture.
		string[] prices = { "free", "free", "10000", "30000", "75000", "125000", "185000", "250000", "325000", "400000" };
		UpgradePage page = Add<UpgradePage>("UpgradePage");
		page.buttonSound = Sound("button"); page.startBtnSound = Sound("start"); page.guiStyleTextForMoney = Style("money");
		// Four arrays of ten, one slot per gun; the loop fills each array at the same index.
		page.Guns = new GameObject[10]; page.GunLights = new GameObject[10]; page.gunInfoArray = new GameObject[10]; page.Buy_btn_Textures = new Texture[10];
		SwipeManager strip = Add<SwipeManager>("SwipeManager");
		strip.x1 = 100; strip.x2 = 470; strip.x3 = 1080; strip.x4 = 160;
		strip.levels = new Texture[10]; strip.buyBtn = Tex("buyBtn"); strip.TEX_GLOW = Tex("TEX_GLOW");
		for (int i = 0; i < 10; i++)
		{
			// All ten info panels share one place, with the bottom-left corner at pixel (704,
			// 360), 480 by 280.
			page.gunInfoArray[i] = Gui("gun" + (i + 1) + "Info", 0.55f, 0.45f, 480, 280).gameObject;
			page.Guns[i] = new GameObject("Gun" + (i + 1));
			page.GunLights[i] = new GameObject("GunLight" + (i + 1));
			page.Buy_btn_Textures[i] = Tex("Buy_" + prices[i]);
			strip.levels[i] = Tex("gun" + (i + 1));
			// Cards 216 apart, 200x150; the card's own store Buy button lies below the strip, so
			// it is clipped away.
			SwipeGUI card = new GameObject(i.ToString()).AddComponent<SwipeGUI>();
			card.transform.parent = strip.transform;
			// Cards sit 216 apart in the strip's local space, from 0 for card 0 to 1944 for card
			// 9.
			card.transform.localPosition = new Vector3(i * 216, 0, 0);
			card.WidthOfGUITexture = 200; card.HeightOfGUITexture = 150;
			card.GlowWidth = 200; card.GlowHeight = 150;
			card.x1 = 30; card.x2 = 200;
		}
	}

	// The background picks one of two pictures, which sets where LoadingHandler draws the bar.
	static void Loading()
	{
		LoadingHandler handler = Add<LoadingHandler>("LoadingHandler");
		// Index 0 is the bar's back picture and index 1 its front.
		handler.LoadingBar = new[] { Tex("LoadingBar_Back"), Tex("LoadingBar_Front") };
		handler.fontStyle = Style("loading");
		// A full-screen 1280x800 background with its corner at the viewport origin;
		// RandomTextureChanger is given the two pictures to choose from.
		handler.LoadingBG = Gui("LoadingBG", 0, 0, 1280, 800);
		handler.LoadingBG.gameObject.AddComponent<RandomTextureChanger>().texture = new[] { Tex("Loading_Bg1"), Tex("Loading_Bg2") };
	}
}
