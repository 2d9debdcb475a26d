/*
 * Builds the main menu out of GUITexture elements: Start looks each one up by scene name, rescales
 * its pixel inset and, for most buttons, pushes it one viewport unit off screen, then iTween
 * slides it back to its stored position with staggered delays. Update forwards each left click to
 * MovingControls, which hit-tests every button against the click point and either opens a store,
 * page or purchase directly or calls SetToActiveButton. SetToActiveButton records the target scene
 * in loadLevelName and plays a press animation whose completion callback, RequestToLoadLevel,
 * loads that scene. OnGUI draws the coin balance read once in Start.
 */
using UnityEngine;

public class MenuPage : MonoBehaviour {

	GUITexture title1;
	GUITexture Missions_Btn;
	GUITexture Moregames_Btn;
	GUITexture Weapons_Btn;
	GUITexture Settings_Btn;
	GUITexture Plus_Btn;
	GUITexture Plus_Base;
	GUITexture Back_Btn;
	GUITexture GetCoins_Btn;
	GUITexture Upgrade_Btn;
	public float x1,x2;
	GUITexture HealthBar_Front;
	GUITexture HealthBar_Back;
	GUITexture Upgrade_Bg;
	GUITexture Up_Strip;
	GUITexture Down_Strip;
	GUITexture noAds;
	GUITexture RateUs;
	GUITexture google ;
	GUITexture menupath;
	GUITexture dummymenu;
	GUITexture TxtThree;
	GUITexture bloodTitlePage;
	
	/// <summary>
	/// Resting positions captured before the off-screen offset is applied; the slide-in tweens move
	/// each element back to these.
	/// </summary>
	Vector3 _settingsPos;
	Vector3 _morePos;
	Vector3 _Title_Pos;
	Vector3 _Weapons_Pos;
	Vector3 _Missions_Pos;
	Vector3 _back_Pos;
	Vector3 _plusBase_Pos;
	Vector3 _plus_Pos;
	Vector3 _noAds_Pos;
	Vector3 _RateUs_Pos;
	Vector3 _UpgradeBg_Pos;
	Vector3 _Upgrade_Btn_Pos;
	Vector3 _GetCoins_Btn_Pos;
	
	/// <summary>
	/// Read once in Start, so the label in OnGUI does not change while this scene is open.
	/// </summary>
	int moneyInTheBank = 0;
	public GUIStyle guiStyleTextForMoney;
	/// <summary>
	/// Written by SetToActiveButton and read later by RequestToLoadLevel; if a second button is
	/// pressed before the first animation ends, the later scene name wins.
	/// </summary>
	string loadLevelName = string.Empty;
	public AudioClip buttonSound;
	/// <summary>
	/// Static, so the count keeps growing across scene loads for as long as the app runs.
	/// </summary>
	public static int showedtimes = 0;
	private string noadsDone;
	
	void Start () {
		
		
		GameEnums.prevScreen = Application.loadedLevelName;
		GameEnums.isBackButtonPressed = false;
		
		
		// Only the exact string "true" hides the NoAds button below; a missing key returns an
		// empty string and leaves it shown.
		noadsDone = PlayerPrefs.GetString("NoAds");
		
		showedtimes ++;
		
		moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);
		
		// GameObject.Find returns null for a missing name, so each of these lookups needs a
		// matching active object in the scene or the following line throws.
		title1 = GameObject.Find("Title_1").guiTexture;
		_Title_Pos = title1.transform.position;
		SetToScaleController(title1);
		// by bottom by up
		Missions_Btn = GameObject.Find ("Missions_Btn").guiTexture;
		_Missions_Pos = Missions_Btn.transform.position;
		// GUITexture positions are in viewport units, so subtracting 1 from y starts the button a
		// full screen height below its place; the MoveTo calls near the end of Start bring it
		// back.
		Missions_Btn.transform.position = new Vector3(_Missions_Pos.x , _Missions_Pos.y - 1, _Missions_Pos.z);
		SetToScaleController(Missions_Btn);
		Upgrade_Btn = GameObject.Find("Upgrade_Btn").guiTexture;
		_Upgrade_Btn_Pos = Upgrade_Btn.transform.position;
		Upgrade_Btn.transform.position = new Vector3(_Upgrade_Btn_Pos.x + 1, _Upgrade_Btn_Pos.y, _Upgrade_Btn_Pos.z);
		SetToScaleController(Upgrade_Btn);
		Upgrade_Bg = GameObject.Find("Upgrade_Bg").guiTexture;
		_UpgradeBg_Pos = Upgrade_Bg.transform.position;
		Upgrade_Bg.transform.position = new Vector3(_UpgradeBg_Pos.x + 1, _UpgradeBg_Pos.y, _UpgradeBg_Pos.z);
		SetToScaleController(Upgrade_Bg);
		Up_Strip = GameObject.Find ("Up_Strip").guiTexture;
		SetToScaleController(Up_Strip);
		Down_Strip = GameObject.Find ("Down_Strip").guiTexture;
		SetToScaleController(Down_Strip);
		
		//from left side
		Moregames_Btn = GameObject.Find ("Moregames_Btn").guiTexture;
		_morePos = Moregames_Btn.transform.position;
		SetToScaleController(Moregames_Btn);
		// Unlike the others, this offset is applied after the pixel inset is rescaled; that inset
		// change does not move the transform, so the order has no effect on the stored position.
		Moregames_Btn.transform.position = new Vector3(Moregames_Btn.transform.position.x -1, Moregames_Btn.transform.position.y, Moregames_Btn.transform.position.z);
		Settings_Btn = GameObject.Find ("Settings_Btn").guiTexture;
		SetToScaleController(Settings_Btn);
		_settingsPos = Settings_Btn.transform.position;
		Settings_Btn.transform.position = new Vector3(Settings_Btn.transform.position.x - 1, Settings_Btn.transform.position.y, Settings_Btn.transform.position.z);
		
		Weapons_Btn = GameObject.Find("Weapons_Btn").guiTexture;
		_Weapons_Pos = Weapons_Btn.transform.position;
		Weapons_Btn.transform.position = new Vector3(_Weapons_Pos.x , _Weapons_Pos.y - 1, _Weapons_Pos.z);
		SetToScaleController(Weapons_Btn);
		Plus_Btn = GameObject.Find("Plus_Btn").guiTexture;
		_plus_Pos = Plus_Btn.transform.position;
		Plus_Btn.transform.position = new Vector3(_plus_Pos.x , _plus_Pos.y +1, _plus_Pos.z);
		SetToScaleController(Plus_Btn);
		
		//by bottom by up
		Plus_Base = GameObject.Find ("Plus_Base").guiTexture;
		_plusBase_Pos = Plus_Base.transform.position;
		Plus_Base.transform.position = new Vector3(_plusBase_Pos.x , _plusBase_Pos.y + 1, _plusBase_Pos.z );
		SetToScaleController(Plus_Base);
		
		Back_Btn = GameObject.Find ("Back_Btn").guiTexture;
		_back_Pos = Back_Btn.transform.position;
		Back_Btn.transform.position = new Vector3(_back_Pos.x , _back_Pos.y + 1, _back_Pos.z );
		SetToScaleController(Back_Btn);
		GetCoins_Btn = GameObject.Find ("GetCoins_Btn").guiTexture;
		_GetCoins_Btn_Pos = GetCoins_Btn.transform.position;
		GetCoins_Btn.transform.position = new Vector3(_GetCoins_Btn_Pos.x + 1, _GetCoins_Btn_Pos.y, _GetCoins_Btn_Pos.z);
		SetToScaleController(GetCoins_Btn);
		
		HealthBar_Front = GameObject.Find ("HealthBar_Front").guiTexture;
		SetToScaleController(HealthBar_Front);
		HealthBar_Back = GameObject.Find ("HealthBar_Back").guiTexture;
		SetToScaleController(HealthBar_Back);
		
		noAds = GameObject.Find("NoAds").guiTexture;
		_noAds_Pos = noAds.transform.position;
		noAds.transform.position = new Vector3(_noAds_Pos.x - 1, _noAds_Pos.y, _noAds_Pos.z);
		SetToScaleController(noAds);
		
		// The button is still positioned and tweened below even when hidden.
		if(noadsDone == "true")
		{
			noAds.gameObject.SetActive(false);
		}
		
		
		RateUs = GameObject.Find("RateUs").guiTexture;
		_RateUs_Pos = RateUs.transform.position;
		RateUs.transform.position = new Vector3(_RateUs_Pos.x, _RateUs_Pos.y - 1, _RateUs_Pos.z);
		SetToScaleController(RateUs);
		
		
		// Delays stagger the entrances: for example RateUs starts at 0.3 s, Missions and Weapons
		// at 0.5 s, and the left-side buttons at 0.9 s and 1.1 s, each sliding for 0.5 to 0.7 s.
		iTween.MoveTo(Moregames_Btn.gameObject, iTween.Hash("x",_morePos.x,"y",_morePos.y, "time",0.5,"delay",0.9, "easetype","easeOutQuint")); 
		iTween.MoveTo(Settings_Btn.gameObject, iTween.Hash("x",_settingsPos.x,"y",_settingsPos.y, "time",0.5,"delay",1.1, "easetype","easeOutQuint")); 
		
		iTween.FadeTo(title1.gameObject, iTween.Hash("alpha",0.5, "time",0.09,"delay",0.2, "easetype","easeInQuad"));
		// A GUITexture's size is its transform scale times the screen size plus its pixel inset,
		// so scaling to 0 leaves the title drawn at just its pixel inset size.
		iTween.ScaleTo(title1.gameObject, iTween.Hash("x",0, "y",0, "time",0.2,"delay",0.2, "easetype","easeOutBounce"));
		
		iTween.MoveTo(Missions_Btn.gameObject, iTween.Hash("x",_Missions_Pos.x,"y",_Missions_Pos.y, "time",0.7,"delay",0.5, "easetype","easeInOutQuint")); 
		iTween.MoveTo(Weapons_Btn.gameObject, iTween.Hash("x",_Weapons_Pos.x,"y",_Weapons_Pos.y, "time",0.5,"delay",0.5, "easetype","easeInOutQuint")); 
		iTween.MoveTo(Upgrade_Bg.gameObject, iTween.Hash("x",_UpgradeBg_Pos.x,"y",_UpgradeBg_Pos.y, "time",0.5,"delay",0.5, "easetype","easeInOutQuint")); 
		iTween.MoveTo(Upgrade_Btn.gameObject, iTween.Hash("x",_Upgrade_Btn_Pos.x,"y",_Upgrade_Btn_Pos.y, "time",0.5,"delay",0.7, "easetype","easeInOutQuint")); 
		
		iTween.MoveTo(GetCoins_Btn.gameObject, iTween.Hash("x",_GetCoins_Btn_Pos.x,"y",_GetCoins_Btn_Pos.y, "time",0.5,"delay",0.9, "easetype","easeInOutQuint")); 
		iTween.MoveTo(Back_Btn.gameObject, iTween.Hash("x",_back_Pos.x,"y",_back_Pos.y, "time",0.5,"delay",0.9, "easetype","easeOutQuint")); 
		iTween.MoveTo(Plus_Btn.gameObject, iTween.Hash("x",_plus_Pos.x,"y",_plus_Pos.y, "time",0.5,"delay",0.9, "easetype","easeOutQuint")); 
		iTween.MoveTo(Plus_Base.gameObject, iTween.Hash("x",_plusBase_Pos.x,"y",_plusBase_Pos.y, "time",0.5,"delay",0.9, "easetype","easeOutQuint")); 
		
		
		iTween.MoveTo(noAds.gameObject, iTween.Hash("x",_noAds_Pos.x,"y",_noAds_Pos.y, "time",0.5,"delay",0.9, "easetype","easeOutQuint")); 
		
		iTween.MoveTo(RateUs.gameObject, iTween.Hash("x",_RateUs_Pos.x,"y",_RateUs_Pos.y, "time",0.7,"delay",0.3, "easetype","easeInOutQuint")); 
		


		// Defaults are written only on first run so existing progress is kept; player health, by
		// contrast, is reset to 100 every time this menu starts.
		if(!PlayerPrefs.HasKey(GameEnums.TotalUnlockedEnvironments))
		{
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments, 1);
		}
		if(!PlayerPrefs.HasKey(GameEnums.unlockdGuns))
		{
			PlayerPrefs.SetInt(GameEnums.unlockdGuns, 10);
		}
		PlayerPrefs.SetFloat(GameEnums.playerHealth,100f);

	}




	void Update () {
			if(Input.GetMouseButtonDown(0)==true)
			{
				// Clicks are ignored while the ads manager reports its exit prompt as showing.
				if(!OBMENOAdsManager.Instance.IsExitShowing) 
					MovingControls(Input.mousePosition);
			}
	}

/// <summary>
/// Each test is independent, so a click inside overlapping rectangles triggers every matching
/// action in the order written. Only the Missions button also requires its object to be active in
/// the hierarchy.
/// </summary>
void MovingControls(Vector2 position)
{
		if(Settings_Btn.GetScreenRect ().Contains (position))
		{			
			SetToActiveButton(Settings_Btn.gameObject, "SettingPage");
		}		
		
		
		if(Missions_Btn.GetScreenRect ().Contains (position) && Missions_Btn.gameObject.activeInHierarchy )
		{		
			SetToActiveButton(Missions_Btn.gameObject, "LevelSelectPage");
		}		
	

		
		if(Plus_Btn.GetScreenRect ().Contains (position))
		{			
			SetToActiveButton(Plus_Btn.gameObject, "Store");
		}	
		
		if(Moregames_Btn.GetScreenRect().Contains(position))
		{	
		
			if (OBMENOAdsManager.Instance)
			{
		
				OBMENOAdsManager.Instance.ShowMoreGames(); 
			}
		}
		
		
		// Opens the store page in the system browser without a press animation or scene change.
		if(RateUs.GetScreenRect ().Contains (position))
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.menugame&hl=en");	

		}
		
		// Upgrade and Weapons both lead to the same scene.
		if(Upgrade_Btn.GetScreenRect ().Contains (position))
		{	
			SetToActiveButton(Upgrade_Btn.gameObject, "UpgradePage");
		}
		
		
		if(Weapons_Btn.GetScreenRect().Contains (position))
		{			
			SetToActiveButton(Weapons_Btn.gameObject, "UpgradePage");
		}
		
		if(Back_Btn.GetScreenRect().Contains (position))
		{			
			SetToActiveButton(Back_Btn.gameObject, "TitlePage");
		}
		
		
	
		
		if(noAds.GetScreenRect().Contains (position))
		{			
			Debug.Log ("noAds");		
			// Purchases the first SKU in the in-app list; whatever the billing result, this menu's
			// visibility of the button is driven only by the NoAds preference read in Start.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
		}
		
		if(GetCoins_Btn.GetScreenRect().Contains (position))
		{
			// The product bought depends on which texture is currently assigned to the button:
			// "specialoffer1" selects SKU index 9, any other name index 10.
			if(GetCoins_Btn.texture.name == "specialoffer1")
			{
				Debug.Log ("specialoffer1");		
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[9]);
			}
			else
			{
				Debug.Log ("specialoffer2");
				GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[10]);

			}
		}
		
		
		

		
}
	
	void SetToScaleController(GUITexture guiObject)
	{
		// Keeps the inset's width and height but passes them through ScaleController.scaledRect
		// with a zero offset, so every element is resized for the screen yet stays anchored at its
		// transform position.
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width,guiObject.gameObject.guiTexture.pixelInset.height);
	}
	
	/// <summary>
	/// Plays the click sound at a quarter volume, then runs two chained tweens on the same object:
	/// shrink to scale -0.02 after 0.1 s, then return to 0 after 0.2 s, and only the second fires
	/// the load.
	/// </summary>
	void SetToActiveButton(GameObject gObject, string loadLevel)
	{
		AudioSource.PlayClipAtPoint(buttonSound, transform.position, 0.25f);
		loadLevelName = loadLevel;
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x",-0.02,"y",-0.02, "time", 0.1,"delay",0.1,"easetype","easeInOutQuart"));
		// The callback is sent to this component's GameObject, so RequestToLoadLevel must stay on
		// this script.
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x",0,"y",0, "time", 0.1,"delay",0.2,"easetype","easeInOutQuart", "onComplete","RequestToLoadLevel", "onCompleteTarget", this.gameObject));	
	}
	void RequestToLoadLevel()
	{
		Application.LoadLevel(loadLevelName);
	}
	
	void OnGUI()
	{
		ScaleController.setGUIScale();
		
		GUI.depth=-2;
		// The rectangle is given in fixed coordinates that rely on the GUI scaling set just above;
		// the balance is converted to a string by concatenation with an empty string.
		GUI.Label (new Rect(1090.44f, 40.96f, 200, 200), moneyInTheBank+"", guiStyleTextForMoney);
	}
}
