/*
 * A level-select screen for three regions, drawn each frame with Unity's immediate-mode GUI. Start
 * reads saved progress and money from PlayerPrefs and wave tables from GameStateHandler, then
 * finds the lock overlay and the swipe controller. Update uses the swipe controller's region index
 * to work out the shown wave, kill target, progress bar width and reward. OnGUI draws those
 * values, re-checks the lock and handles the buttons, most of which load another scene through
 * SetToActiveButton. The Instant Access button unlocks a region by spending money and writes the
 * new unlock count and balance back to PlayerPrefs.
 */
using UnityEngine;

public class LevelSelectPage : MonoBehaviour {
	
	public GUISkin Buttons_GuiSkin;
	
	public float x1;
	public float x2;
	
	//GuiStyle for Buttons
	private float guiButtonScaleX = 242;
	private float guiButtonScaleY = 64;
	
	private GameObject levels;
	
	//Locks
	private GUITexture lock2;
	
	//Dots
	private GameObject[] dots;
	private Texture dotBig;
	private Texture dotSmall;
	
	//PingPong Animation property
	public GUIStyle pingPong;
	
	//Custom style Scroll Btn
	public GUIStyle next_Btn_GuiStyle;
	public GUIStyle mg_Btn_GuiStyle;
	
	public GUIStyle store_Btn_GuiStyle;
	public GUIStyle setting_Btn_GuiStyle;
	public GUIStyle back_Btn_GuiStyle;
	
	private int totalMissions = 3;
	
	private int increase = 1;
	
	//Current Wave
	int currentWave = 1;
	int clickCount;
	
	private Vector3 _ScrollNextBtnPos = new Vector3(0.75f, 0.46f, 10);
	
	int moneyInTheBank;
	int missioinReward;
	
	[HideInInspector]
	public int totalUnlockedEnvironMents;
	
	int totalArenas = 3;
	
	Vector3 _menuPos;
	Vector3 _levelsPos;
	Vector3 _morePos;
	Vector3 _settingsPos;
	
	float[] missionPosArray;
	int missionPosIndex;
	public Texture unlockAllLevels;
	public Texture Settings_Btn;
	public Texture Plus_Btn;
	public Texture Plus_Base;
	public Texture Instant_Access_Btn;
	public Texture Back_Btn;
	public Texture Up_Strip;
	public Texture HealthBar_Front;
	public Texture HealthBar_Back;
	public Texture Moregames_Btn;
	public Texture Next_Btn;
	public Texture SidePanel_Bg;
	/// <summary>
	/// Zero-sized until the first Update places it over the current region's dot.
	/// </summary>
	Rect Dot_Yello_Rect = default(Rect);
	public Texture scene2Cost;
	public Texture scene3Cost;
	string waveInfo = "Wave-";
	string targetInfo = "Target:50 Zombies To Kill";
	public Texture Dot_1;
	public Texture Dot_2;
	public Texture Bar_Top;
	public Texture Bar_Back;
	public Texture Dot_3;
	public Texture Dot_Yellow;
	GUITexture Side_Level_Bg;
	Texture Side_Panel_Level_Bg;
	public Texture Side_Panel_Level_Bg_1;
	public Texture Side_Panel_Level_Bg_2;
	public Texture Side_Panel_Level_Bg_3;
	SwipeControl swipeControl;
	int scene1SavedWaveNumber;
	int scene2SavedWaveNumber;
	int scene3SavedWaveNumber;
	int totalWavesInScene1;
	int totalWavesInScene2;
	int totalWavesInScene3;
	int scene1Target;
	int scene2Target;
	int scene3Target;
	/// <summary>
	/// Filled width in pixels of the 508-wide progress bar, recomputed every Update.
	/// </summary>
	float barWidth;
	public GUIStyle textStyle;
	public GUIStyle textStyle1;
	public GUIStyle textStyle2;
	public GUIStyle guiStyleTextForMoney;
	bool forwardScale;
	/// <summary>
	/// Chooses the saved wave numbers read in Start over the per-region current-wave keys.
	/// </summary>
	bool isLoadGame;
	/// <summary>
	/// Static, so it keeps its value across scene loads.
	/// </summary>
	public static string previousPage;
	[HideInInspector]
	public string loadLevelName;
	// Use this for initialization
	void Start () 
	{
		Analytics.gua.sendEventHit("balutm", "LevelSelectPage", null, -1);
		// previousPage is only refreshed on a normal arrival; coming back through a back button
		// keeps the page recorded earlier.
		if(!GameEnums.isBackButtonPressed)
		{
			previousPage = GameEnums.prevScreen;
			GameEnums.isBackButtonPressed = false;
		}
		else
		{
			GameEnums.isBackButtonPressed = false;
		}
		
		// The counter cycles 1, 2, 3. For example, 2 becomes 3 and the dialog is offered, while 3
		// becomes 4 and is reset to 1. So the dialog shows on every third visit while fewer than
		// three regions are unlocked.
		GameEnums.menuPage_NativeCounter++;
		
		if(GameEnums.menuPage_NativeCounter > 3)
			GameEnums.menuPage_NativeCounter = 1;
		
		if(GameEnums.menuPage_NativeCounter == 3 && PlayerPrefs.GetInt(GameEnums.TotalUnlockedEnvironments) < 3)
		{
			print ("Unlock All LevelsDo you want to Unlock All Levels?");
			MobileNativeDialog dialog  = new MobileNativeDialog("Unlock All Levels", "Do you want to Unlock All Levels?");
			dialog.OnComplete += OnDialogClose1; 
		}
		scene1SavedWaveNumber = PlayerPrefs.GetInt(GameEnums.savedWaveNumber_Scene1);
		scene2SavedWaveNumber = PlayerPrefs.GetInt(GameEnums.savedWaveNumber_Scene2);
		scene3SavedWaveNumber = PlayerPrefs.GetInt(GameEnums.savedWaveNumber_Scene3);
		// Saved wave numbers are 1-based, so the wave table index is the number minus one.
		scene1Target = GameStateHandler.SharedInstance.GetScene1Waves()[scene1SavedWaveNumber - 1];
		scene2Target = GameStateHandler.SharedInstance.GetScene2Waves()[scene2SavedWaveNumber - 1];
		scene3Target = GameStateHandler.SharedInstance.GetScene3Waves()[scene3SavedWaveNumber - 1];
		totalWavesInScene1 = GameStateHandler.SharedInstance.GetScene1Waves().Length;
		totalWavesInScene2 = GameStateHandler.SharedInstance.GetScene2Waves().Length;
		totalWavesInScene3 = GameStateHandler.SharedInstance.GetScene3Waves().Length;
		// Placeholder text until the first Update fills in the real target.
		targetInfo = "Target: " + 0 + " Zombies To Kill";
		waveInfo = "Wave-";
		
		levels = GameObject.Find("Levels");
		swipeControl = GameObject.Find("SwipeController").GetComponent<SwipeControl>();
		Side_Panel_Level_Bg = Side_Panel_Level_Bg_1;
		
		totalUnlockedEnvironMents = PlayerPrefs.GetInt(GameEnums.TotalUnlockedEnvironments);
		moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);
		
		// A single lock overlay serves every region; CheckLock shows or hides it for whichever
		// region is in view.
		lock2 = GameObject.Find("Lock2").guiTexture;
		
		
		SetToScaleController(lock2);
		
		LeanTweenManager.SharedInstance.setCurrentTween(LEANTWEEN_STATES.SHOW_LEVEL_SCREEN , false);
		
		if(PlayerPrefs.GetInt(GameEnums.isLoadGame) == 1)
		{
			isLoadGame = true;
		}
		
		CheckLock();
		
	}
	/// <summary>
	/// Each frame the per-region values are rebuilt from swipeControl.currentValue (0, 1 or 2), so
	/// swiping updates the panel with no extra event.
	/// </summary>
	void Update ()
	{
		if(swipeControl.currentValue == 0)
		{
			// A loaded game uses the wave number and target cached in Start. Otherwise the current
			// wave is read fresh from PlayerPrefs and its target is looked up in the wave table.
			if(isLoadGame)
			{
				currentWave = scene1SavedWaveNumber;
				targetInfo = "Target: " + scene1Target + " Zombies To Kill";
			}
			else
			{
				currentWave =  PlayerPrefs.GetInt(GameEnums.currentWaveNoScene1);
				targetInfo = "Target: " + GameStateHandler.SharedInstance.GetScene1Waves()[currentWave - 1] + " Zombies To Kill";
			}
			Side_Panel_Level_Bg = Side_Panel_Level_Bg_1;
			// This matches the rectangle of Dot_1 in OnGUI, so the yellow dot sits behind the dot
			// of the region in view.
			Dot_Yello_Rect = new Rect(411.3f,738.99f,22,22);
			// Progress runs from the first wave to the last. For example, with 10 waves and
			// currentWave 4 the width is 508 * 3 / 9, about 169.3, and on the last wave it is the
			// full 508.
			barWidth = 508f * ((float)(currentWave - 1)/(float)(totalWavesInScene1 - 1));
			// Reward is 100 per target zombie plus 200 per special zombie. For example, a target
			// of 50 with 2 specials gives 5000 + 400 = 5400.
			missioinReward = GameStateHandler.SharedInstance.GetScene1Waves()[currentWave - 1] * 100;
			missioinReward += GameStateHandler.SharedInstance.GetScene1SpecialZombieWaves()[currentWave - 1] * 200;
		}
		else if(swipeControl.currentValue == 1)
		{
			if(isLoadGame)
			{
				currentWave = scene2SavedWaveNumber;
				targetInfo = "Target: " + scene2Target + " Zombies To Kill";
			}
			else
			{
				currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene2);  
				targetInfo = "Target: " + GameStateHandler.SharedInstance.GetScene2Waves()[currentWave - 1] + " Zombies To Kill";
			}
			Side_Panel_Level_Bg = Side_Panel_Level_Bg_2;
			Dot_Yello_Rect = new Rect(470.72998f,738.99f,22,22);
			barWidth = 508f * ((float)(currentWave - 1)/(float)(totalWavesInScene2 - 1));
			missioinReward = GameStateHandler.SharedInstance.GetScene2Waves()[currentWave - 1] * 100;
			missioinReward += GameStateHandler.SharedInstance.GetScene2SpecialZombieWaves()[currentWave - 1] * 200;
		}
		else if(swipeControl.currentValue == 2)
		{
			if(isLoadGame)
			{
				currentWave = scene3SavedWaveNumber;
				targetInfo = "Target: " + scene3Target + " Zombies To Kill";
			}
			else
			{
				currentWave = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene3);
				targetInfo = "Target: " + GameStateHandler.SharedInstance.GetScene3Waves()[currentWave - 1] + " Zombies To Kill";
			}
			Side_Panel_Level_Bg = Side_Panel_Level_Bg_3;
			Dot_Yello_Rect = new Rect(530.16f,738.99f,22,22);
			barWidth = 508f * ((float)(currentWave - 1)/(float)(totalWavesInScene3 - 1));
			missioinReward = GameStateHandler.SharedInstance.GetScene3Waves()[currentWave - 1] * 100;
			missioinReward += GameStateHandler.SharedInstance.GetScene3SpecialZombieWaves()[currentWave - 1] * 200;
		}
	}
	void OnGUI ()
	{
		// Called before anything is drawn, so its scaling applies to every fixed-coordinate rect
		// below.
		ScaleController.setGUIScale ();
		
		// A lower depth draws this GUI over OnGUI output from scripts with a higher depth.
		GUI.depth = -2;
		
		GUI.DrawTexture(new Rect(934 , -0.8f, 346 , 800 ), SidePanel_Bg, ScaleMode.ScaleToFit,true);
		GUI.DrawTexture (new Rect (934, 130, 380, 423), Side_Panel_Level_Bg, ScaleMode.ScaleToFit,true);
		
		GUI.DrawTexture(new Rect(0, 0.46f, 1280, 73), Up_Strip,ScaleMode.ScaleToFit,true);
		GUI.DrawTexture(new Rect(87.51f,2.9f, 945, 45), HealthBar_Front,ScaleMode.ScaleToFit,true);
		GUI.DrawTexture(new Rect(77.98f,5.11f, 1104, 63), HealthBar_Back,ScaleMode.ScaleToFit,true);
		
		GUI.skin = Buttons_GuiSkin;
		
		// Run every GUI pass so the lock follows the region as the player swipes.
		CheckLock();
		
		if(GUI.Button (new Rect(17.2f, 88.9f, 66f, 56f),string.Empty, back_Btn_GuiStyle)) 
		{
			SetToActiveButton("MenuPage", "LevelSelectPage");
			GameEnums.isBackButtonPressed = true;
		}
		// wh swings between 0 and 10. The button moves right and down by wh and shrinks by the
		// same amount, which makes it pulse. At wh = 10 the rect is x 22.57 and width 232.
		float wh = Mathf.PingPong ( Time.time * 15, 10);	
		if(totalUnlockedEnvironMents < 3 &&  GUI.Button (new Rect(12.57f + wh,722.9f + wh,guiButtonScaleX - wh,guiButtonScaleY - wh),string.Empty, pingPong)){
			Debug.Log("unlockAllLevels");
			// This buys the same product, allSkus[2], as the YES answer in OnDialogClose1.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
		}
		// The plus base and the store icon overlap, and both open the Store.
		if (GUI.Button(new Rect(1207.3f, 13, 51, 45),Plus_Base, GUIStyle.none)) {
			SetToActiveButton("Store", "LevelSelectPage");
		}
		if(GUI.Button (new Rect(1218.23f, 21, 28, 28),string.Empty, store_Btn_GuiStyle))
		{
			SetToActiveButton("Store", "LevelSelectPage");
		}
		
		if(lock2.gameObject.activeInHierarchy)
			GUI.enabled = false;
			if(GUI.Button (new Rect(1028,663.52f,176, 68),string.Empty,next_Btn_GuiStyle))
			{
				// The selected scene is stored 1-based. currentWave goes to that region's
				// current-wave key, the same key Update reads when a saved game is not being
				// loaded.
				PlayerPrefs.SetInt(GameEnums.SelectedSceneNoFromSelectLevelPage, swipeControl.currentValue + 1);
				if(swipeControl.currentValue + 1 == 1)
					PlayerPrefs.SetInt(GameEnums.currentWaveNoScene1, currentWave);
				else if(swipeControl.currentValue + 1 == 2)
					PlayerPrefs.SetInt(GameEnums.currentWaveNoScene2, currentWave);
				else if(swipeControl.currentValue + 1 == 3)
					PlayerPrefs.SetInt(GameEnums.currentWaveNoScene3, currentWave);
				SetToActiveButton ("UpgradePage", "LevelSelectPage");
			}

		
		GUI.enabled = true;

		// The More Games and Settings buttons take their positions from LeanTweenManager's btnRect
		// entries 3 and 4, so they follow whatever moves those rects.
		if(GUI.Button (new Rect(LeanTweenManager.SharedInstance.btnRect[3].rect.x, LeanTweenManager.SharedInstance.btnRect[3].rect.y, 87, 74),string.Empty, mg_Btn_GuiStyle))
		{
			if(OBMENOAdsManager.Instance)
				OBMENOAdsManager.Instance.ShowMoreGames();
		}
		if(GUI.Button (new Rect(LeanTweenManager.SharedInstance.btnRect[4].rect.x, LeanTweenManager.SharedInstance.btnRect[4].rect.y, 97, 72),string.Empty, setting_Btn_GuiStyle))
		{
			SetToActiveButton ("SettingPage", "LevelSelectPage");
		}
		// Drawn first, so the three numbered dots are drawn over it.
		GUI.DrawTexture(Dot_Yello_Rect,Dot_Yellow, ScaleMode.ScaleToFit,true);
		GUI.DrawTexture(new Rect(411.3f,738.99f,22,22),Dot_1, ScaleMode.ScaleToFit,true);
		GUI.DrawTexture(new Rect(470.72998f,738.99f,22,22),Dot_2, ScaleMode.ScaleToFit,true);
		GUI.DrawTexture(new Rect(530.16f,738.99f,22,22),Dot_3, ScaleMode.ScaleToFit,true);
		// The shared style's font size is changed before each label. The money label uses 22 and
		// the reward label uses 40, and the next frame sets 22 again.
		guiStyleTextForMoney.fontSize = 22;
		GUI.Label(new Rect(1090.44f,40.96f,200,200),moneyInTheBank.ToString(),guiStyleTextForMoney);
		guiStyleTextForMoney.fontSize = 40;
		GUI.Label(new Rect(1069.84f,594.2f,200,200),missioinReward.ToString(),guiStyleTextForMoney);
		// This draws the locked panel. The region's cost image appears only for indices 1 and 2.
		if(lock2.gameObject.activeInHierarchy)
		{
			GUI.Label(new Rect(225.94f,445.1f,200,200),"This Mission Is Locked",textStyle2);
			GUI.Label(new Rect(383.8f,440.21f,200,200),"Clear all waves in previous mission\n to access this mission OR",textStyle1);
			if(swipeControl.currentValue == 1)
				GUI.DrawTexture(new Rect(361.2f,587.8f,238,74),scene2Cost,ScaleMode.ScaleToFit,true);
			else if(swipeControl.currentValue == 2)
				GUI.DrawTexture(new Rect(361.2f,587.8f,238,74),scene3Cost,ScaleMode.ScaleToFit,true);
			// With currentValue 0 this button does nothing, because only regions 1 and 2 have a
			// price.
			if(GUI.Button(new Rect(270.2f,674.45f,433,53),Instant_Access_Btn,GUIStyle.none))
			{
				if(swipeControl.currentValue == 1)
				{
					// Region 2 costs 200000. For example, a balance of 250000 unlocks it and
					// leaves 50000, and a balance under 200000 sends the player to the Store.
					if(moneyInTheBank >= 200000)
					{
						print ("Unlocked Second Region");
						lock2.gameObject.SetActive(false);
						// The unlock count is set straight to 2, not increased. Reading both
						// values back from PlayerPrefs keeps the fields the same as what was
						// saved.
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments,2);
						PlayerPrefs.SetInt(GameEnums.moneyInTheBank,moneyInTheBank - 200000);
						totalUnlockedEnvironMents = PlayerPrefs.GetInt(GameEnums.TotalUnlockedEnvironments);
						moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);
						print (moneyInTheBank);
					}
					else
						SetToActiveButton("Store", "LevelSelectPage");
				}
				else if(swipeControl.currentValue == 2)
				{
					// Region 3 costs 400000 and sets the unlock count to 3. The steps are the same
					// as for region 2.
					if(moneyInTheBank >= 400000)
					{
						print ("Unlocked Third Region");
						lock2.gameObject.SetActive(false);
						PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments,3);
						PlayerPrefs.SetInt(GameEnums.moneyInTheBank,moneyInTheBank - 400000);
						totalUnlockedEnvironMents = PlayerPrefs.GetInt(GameEnums.TotalUnlockedEnvironments);
						moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);
					}
					else
						SetToActiveButton("Store", "LevelSelectPage");
				}
			}
			}
		else
		{
			// This draws the unlocked panel: the progress bar, the wave number and the kill
			// target.
			GUI.DrawTexture(new Rect(217.2f,564.4f,508,14),Bar_Back, ScaleMode.ScaleToFit,true);
			
			// The group clips the full-width bar texture to barWidth, so the bar is cropped rather
			// than stretched.
			GUI.BeginGroup (new Rect(217.2f,564.4f,barWidth,14));
			GUI.DrawTexture(new Rect(0,0,508,14),Bar_Top, ScaleMode.ScaleToFit,true);
			GUI.EndGroup();
			
			GUI.Label(new Rect(377.66f,521.8f,200,200),waveInfo+currentWave,textStyle);
			
			GUI.Label(new Rect(377.66f,578.68f,200,200),targetInfo,textStyle1);
		}
	}
	
	
	
	/// <summary>
	/// The GUITexture's pixel inset is replaced with ScaleController's scaled rect at offset 0,0,
	/// keeping its current width and height.
	/// </summary>
	void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect(0f,0f,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
	}
	
	/// <summary>
	/// Region n (0-based) is open when the unlock count is at least n + 1. For example, with a
	/// count of 2, regions 0 and 1 are open and region 2 shows the lock.
	/// </summary>
	void CheckLock()
	{
		if(swipeControl.currentValue == 0 && totalUnlockedEnvironMents >= 1)
			lock2.gameObject.SetActive(false);
		else if(swipeControl.currentValue == 1 && totalUnlockedEnvironMents >= 2)
			lock2.gameObject.SetActive(false);
		else if(swipeControl.currentValue == 2 && totalUnlockedEnvironMents >= 3)
			lock2.gameObject.SetActive(false);
		
		else
			lock2.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The target scene and the previous screen are recorded, and then the load starts at once.
	/// </summary>
	void SetToActiveButton(string loadLevel, string _prevScreen)
	{
		loadLevelName = loadLevel;
		GameEnums.prevScreen = _prevScreen;
		RequestToLoadLevel ();
	}
	
	void RequestToLoadLevel()
	{
		// With no target set, the load falls back to UpgradePage.
		if(loadLevelName == null)
			loadLevelName = "UpgradePage";
		Application.LoadLevel (loadLevelName);
	}
	
	/// <summary>
	/// Only YES starts a purchase. NO is logged, and any other result is ignored.
	/// </summary>
	void OnDialogClose1(MNDialogResult result) 
	{
		switch(result) 
		{
		// handle result of the dialog
		case MNDialogResult.YES: 
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
			Debug.Log("Yes button pressed");
			break;
		case MNDialogResult.NO: 
			Debug.Log("No button pressed");
			break;
		}
	}
}
