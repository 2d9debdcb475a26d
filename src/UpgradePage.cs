using UnityEngine;

public class UpgradePage : MonoBehaviour {
	public AudioClip buttonSound;
	public AudioClip startBtnSound;
	
	private GUITexture storeBg;
	private GUITexture Title;
	private GUITexture boardBg;	
	private GUITexture lock2;
	private GUITexture gunTitle;
	private GUITexture Buy_Btn;
	private GUITexture Next_Btn;
	public  Texture[] Buy_btn_Textures;
	private GUITexture Settings_Btn;
	private GUITexture Plus_Btn;
	private GUITexture Plus_Base;
	private GUITexture Back_Btn;
	private GUITexture HealthBar_Front;
	private GUITexture HealthBar_Back;
	private GUITexture Up_Strip;
	private GUITexture Down_Strip;
	private GUITexture Moregames_Btn;
	private GUITexture UnlockAllGuns;
	private int activeIndex;
	
	private int moneyInTheBank;
	
	private GUITexture Gun1;
	private GUITexture Gun2;
	private GUITexture Gun3;
	private GUITexture Gun4;
	private GUITexture Gun5;

	private GUITexture gun1Info;
	private GUITexture gun2Info;
	private GUITexture gun3Info;
	private GUITexture gun4Info;
	private GUITexture gun5Info;
	private GUITexture gun6Info;
	private GUITexture gun7Info;
	private GUITexture gun8Info;
	private GUITexture gun9Info;
	private GUITexture gun10Info;
	
	public GameObject[] Guns;
	public GameObject[] GunLights;
	
	private GUITexture gunMessage;
	
	private bool onTimeclick = false;
	private int clickCount = 0;
	
	private int gunPosIndex;
	
	int totalGuns = 10;
	int increase = 20;
	
	private Vector3 _menuPos =  new Vector3(0f , 0f , 1f);
	private Vector3 _titlePos =  new Vector3(0.39f , 0.8f , 2f);
	
	private Vector3 _GunsPos;
	private Vector3 _settingsPos;
	private Vector3 _morePos;
	private Vector3 _back_Pos;
	private Vector3 _plusBase_Pos;
	private Vector3 _plus_Pos;
	private Vector3 _buyPos;
	private Vector3 UnlockAllGuns_Pos;
	private Vector3 _nextBtnPos;
	
	public GameObject[] gunInfoArray;
	public static string previousPage;
	
	private float totalGunsActive;
	private string loadLevelName = string.Empty;
	public GUIStyle guiStyleTextForMoney;
	
	void Start(){
		Analytics.gua.sendEventHit("balutm", "UpgradePage", null, -1);
		
		GameEnums.upgradePage_NativeCounter ++;
#if UNITY_ANDROID			
		if(GameEnums.upgradePage_NativeCounter > 3){GameEnums.upgradePage_NativeCounter = 1;}
		
		if(GameEnums.upgradePage_NativeCounter == 3 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) < 10) {
			Debug.Log("ShowUpgradeNativePopupHere");
			MobileNativeDialog dialog = new MobileNativeDialog("Unlock All Guns", "Do you want to Unlock All Guns?");
			dialog.OnComplete += OnDialogClose1;
		}
		
#endif
		
		
		if(!GameEnums.isBackButtonPressed) {
			previousPage = GameEnums.prevScreen;
			GameEnums.isBackButtonPressed = false;
		}else{
			GameEnums.isBackButtonPressed = false;
		}
		
		if(GameEnums.isBackFromLevel) {
			previousPage = "LevelSelectPage";
			GameEnums.isBackFromLevel = false;
		}else{
			GameEnums.prevScreen = Application.loadedLevelName;
		}
		
		totalGunsActive = PlayerPrefs.GetInt(GameEnums.unlockdGuns);
		moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);

		lock2 = GameObject.Find("Lock2").guiTexture;
		SetToScaleController(lock2);
		
		Title = GameObject.Find("Title").guiTexture;
		SetToScaleController(Title);
		
		Up_Strip = GameObject.Find("Up_Strip").guiTexture;
		SetToScaleController(Up_Strip);
		
		Down_Strip = GameObject.Find("Down_Strip").guiTexture;
		SetToScaleController(Down_Strip);
		
		
		
		Moregames_Btn = GameObject.Find("Moregames_Btn").guiTexture;
		_morePos = Moregames_Btn.transform.position;
		SetToScaleController(Moregames_Btn);
		Moregames_Btn.transform.position = new Vector3(Moregames_Btn.transform.position.x - 1f, Moregames_Btn.transform.position.y, Moregames_Btn.transform.position.z);
		
		Settings_Btn = GameObject.Find("Settings_Btn").guiTexture;
		SetToScaleController(Settings_Btn);
		_settingsPos = Settings_Btn.transform.position;
		Settings_Btn.transform.position = new Vector3(Settings_Btn.transform.position.x-1f, Settings_Btn.transform.position.y, Settings_Btn.transform.position.z);
		
		Plus_Btn = GameObject.Find("Plus_Btn").guiTexture;
		_plus_Pos = Plus_Btn.transform.position;
		Plus_Btn.transform.position = new Vector3(_plus_Pos.x, _plus_Pos.y+1f, _plus_Pos.z);
		SetToScaleController(Plus_Btn);
		
		Plus_Base = GameObject.Find("Plus_Base").guiTexture;
		_plusBase_Pos = Plus_Base.transform.position;
		Plus_Base.transform.position = new Vector3(_plusBase_Pos.x, _plusBase_Pos.y + 1f, _plusBase_Pos.z);
		SetToScaleController(Plus_Base);
		
		Back_Btn = GameObject.Find("Back_Btn").guiTexture;
		_back_Pos = Back_Btn.transform.position;
		Back_Btn.transform.position = new Vector3(_back_Pos.x, _back_Pos.y + 1f , _back_Pos.z);
		SetToScaleController(Back_Btn);
		
		Next_Btn = GameObject.Find("Next_Btn").guiTexture;
		_nextBtnPos = Next_Btn.transform.position;
		Next_Btn.transform.position = new Vector3(_nextBtnPos.x + 1f, _nextBtnPos.y, _nextBtnPos.z);
		SetToScaleController(Next_Btn);
		
		HealthBar_Front = GameObject.Find("HealthBar_Front").guiTexture;
		SetToScaleController(HealthBar_Front);
		
		HealthBar_Back = GameObject.Find("HealthBar_Back").guiTexture;
		SetToScaleController(HealthBar_Back);
	
		Buy_Btn = GameObject.Find("Buy_Btn").guiTexture;
		_buyPos = Buy_Btn.transform.position;
		Buy_Btn.transform.position = new Vector3(_buyPos.x + 1f, _buyPos.y, _buyPos.z);
		SetToScaleController(Buy_Btn);
		
		UnlockAllGuns = GameObject.Find("UnlockAllGuns").guiTexture;
		UnlockAllGuns_Pos = UnlockAllGuns.transform.position;
		UnlockAllGuns.transform.position = new Vector3(UnlockAllGuns_Pos.x - 1.0f , UnlockAllGuns_Pos.y, UnlockAllGuns_Pos.z);
		SetToScaleController(UnlockAllGuns);
		
		if(totalGunsActive >= totalGuns){
			UnlockAllGuns.gameObject.SetActive(false);
		}
		
		gun1Info = GameObject.Find("gun1Info").guiTexture;
		SetToScaleController(gun1Info);
		
		gun2Info = GameObject.Find("gun2Info").guiTexture;
		SetToScaleController(gun2Info);
		
		gun3Info = GameObject.Find("gun3Info").guiTexture;
		SetToScaleController(gun3Info);
		
		gun4Info = GameObject.Find("gun4Info").guiTexture;
		SetToScaleController(gun4Info);
		
		gun5Info = GameObject.Find("gun5Info").guiTexture;
		SetToScaleController(gun5Info);
		
		gun6Info = GameObject.Find("gun6Info").guiTexture;
		SetToScaleController(gun6Info);
		
		gun7Info = GameObject.Find("gun7Info").guiTexture;
		SetToScaleController(gun7Info);
		
		gun8Info = GameObject.Find("gun8Info").guiTexture;
		SetToScaleController(gun8Info);
		
		gun9Info = GameObject.Find("gun9Info").guiTexture;
		SetToScaleController(gun9Info);
		
		gun10Info = GameObject.Find("gun10Info").guiTexture;
		SetToScaleController(gun10Info);
		
	
		iTween.MoveTo(Moregames_Btn.gameObject,	iTween.Hash("x",_morePos.x, "y",_morePos.y, "time",0.5f,"delay",0.9f,"easetype","easeOutQuint"));
		iTween.MoveTo(Settings_Btn.gameObject,	iTween.Hash("x",_settingsPos.x, "y",_settingsPos.y, "time",0.5f,"delay",1.1f,"easetype","easeOutQuint"));
		iTween.MoveTo(Next_Btn.gameObject, iTween.Hash("x",_nextBtnPos.x, "y",_nextBtnPos.y, "time",0.5f,"delay",1.1f,"easetype","easeOutQuint"));
		iTween.MoveTo(Buy_Btn.gameObject, iTween.Hash("x",_buyPos.x, "y",_buyPos.y, "time",0.5f,"delay",0.8f,"easetype","easeOutQuint"));
		iTween.MoveTo(Back_Btn.gameObject,	iTween.Hash("x",_back_Pos.x, "y",_back_Pos.y, "time",0.5f,"delay",0.9f,"easetype","easeOutQuint"));
		iTween.MoveTo(Plus_Btn.gameObject, iTween.Hash("x",_plus_Pos.x, "y",_plus_Pos.y, "time",0.5f,"delay",0.9f,"easetype","easeOutQuint"));
		iTween.MoveTo(Plus_Base.gameObject, iTween.Hash("x",_plusBase_Pos.x, "y", _plusBase_Pos.y, "time", 0.5f, "delay", 0.9f, "easetype", "easeOutQuint"));
		iTween.MoveTo(UnlockAllGuns.gameObject, iTween.Hash("x",UnlockAllGuns_Pos.x, "y", UnlockAllGuns_Pos.y, "time", 0.5f, "delay", 0.9f, "easetype", "easeOutQuint"));
		
		UpdateGunInfo(0);
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			MovingControls(Input.mousePosition);
		}
		
		if (activeIndex+1 > totalGunsActive) {
			Color nextColor = new Color(Next_Btn.guiTexture.color.r, Next_Btn.guiTexture.color.g, Next_Btn.guiTexture.color.b, 0.1f);
			Next_Btn.guiTexture.color = Color.Lerp(Next_Btn.guiTexture.color, nextColor, 1.0f);

			Color buyColor = new Color(Buy_Btn.guiTexture.color.r, Buy_Btn.guiTexture.color.g, Buy_Btn.guiTexture.color.b, 0.5f);
			Buy_Btn.guiTexture.color = Color.Lerp(Buy_Btn.guiTexture.color, buyColor, 1.0f);
		}else {
			
			Color nextColor = new Color(Next_Btn.guiTexture.color.r, Next_Btn.guiTexture.color.g, Next_Btn.guiTexture.color.b, 0.5f);
			Next_Btn.guiTexture.color = Color.Lerp(Next_Btn.guiTexture.color, nextColor, 1.0f);
			
			Color buyColor = new Color(Buy_Btn.guiTexture.color.r, Buy_Btn.guiTexture.color.g, Buy_Btn.guiTexture.color.b, 0.1f);
			Buy_Btn.guiTexture.color = Color.Lerp(Buy_Btn.guiTexture.color, buyColor, 1.0f);
			
		}
	}

	void MovingControls(Vector2 position) {
			if(Settings_Btn.GetScreenRect().Contains(position)) {
				SetToActiveButton(Settings_Btn.gameObject, "SettingPage");


		}

		if(Plus_Btn.GetScreenRect().Contains(position)) {
				SetToActiveButton(Plus_Btn.gameObject, "Store");
		}
		
		if(Moregames_Btn.GetScreenRect().Contains(position)){
			if(OBMENOAdsManager.Instance)
			OBMENOAdsManager.Instance.ShowMoreGames();
		}
		
		if(Back_Btn.GetScreenRect().Contains(position)) {
				SetToActiveButton(Back_Btn.gameObject, previousPage);
				GameEnums.isBackButtonPressed = true;
		}

		
		if(UnlockAllGuns.GetScreenRect().Contains(position)){
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
			Debug.Log("UnlockAllGuns");
		}
		
		if(Buy_Btn.GetScreenRect().Contains(position)){
			
			if(Buy_Btn.guiTexture.color.a > 0.1f){
				if(SwipeManager.SharedInstance.selectedIndex == 2) {
					UnlockGun(10000);
				}else if (SwipeManager.SharedInstance.selectedIndex == 3) {
					UnlockGun(30000);
				}else if (SwipeManager.SharedInstance.selectedIndex == 4) {
					UnlockGun(75000);
				}else if (SwipeManager.SharedInstance.selectedIndex == 5) {
					UnlockGun(125000);
				}else if (SwipeManager.SharedInstance.selectedIndex == 6) {
					UnlockGun(185000);
				}else if (SwipeManager.SharedInstance.selectedIndex == 7) {
					UnlockGun(250000);
				}else if (SwipeManager.SharedInstance.selectedIndex == 8) {
					UnlockGun(325000);
				}else if (SwipeManager.SharedInstance.selectedIndex == 9) {
					UnlockGun(400000);
				}
			}
		}
		
		if(Next_Btn.GetScreenRect().Contains(position)){
			if(Next_Btn.guiTexture.color.a == 0.5f){
				PlayerPrefs.SetInt(GameEnums.currentGunActive,(SwipeManager.SharedInstance.selectedIndex+1));
				int selectedScene =   PlayerPrefs.GetInt(GameEnums.SelectedSceneNoFromSelectLevelPage);
				if(selectedScene == 1){
					SetToActiveButton(Next_Btn.gameObject, "LevelCity");
				}else if(selectedScene == 2){
					SetToActiveButton(Next_Btn.gameObject, "LevelStadium");
				}else if(selectedScene == 3){
					SetToActiveButton(Next_Btn.gameObject, "LevelDesert");
				}
				
			}
			
		}
	
    }
	
	void UnlockGun(int cost){
		if(moneyInTheBank >= cost) {
			if(PlayerPrefs.GetInt(GameEnums.unlockdGuns) < (SwipeManager.SharedInstance.selectedIndex + 1)) {
				moneyInTheBank -=cost;
				PlayerPrefs.SetInt(GameEnums.moneyInTheBank, moneyInTheBank);
				PlayerPrefs.SetInt(GameEnums.unlockdGuns,(SwipeManager.SharedInstance.selectedIndex+1));
				totalGunsActive = PlayerPrefs.GetInt(GameEnums.unlockdGuns);
			}
		}else {
			SetToActiveButton(Buy_Btn.gameObject, "Store");
		}
	}

	
	void OnGUI () {
		ScaleController.setGUIScale ();
		GUI.depth = -2;
		GUI.Label(new Rect(1090.44f, 40.96f, 200f, 200f),moneyInTheBank.ToString(),  guiStyleTextForMoney);
	}
	
	void SetToScaleController(GUITexture guiObject) {
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
	}
	
	static UpgradePage _instance = null;	
	public static UpgradePage SharedInstance 
	{
		get
		{
			if (_instance == null) 
			{
				_instance = FindObjectOfType(typeof(UpgradePage)) as UpgradePage;
			}
			
			return _instance;
		}
	}
	
	public void UpdateGunInfo(int index){
		for(int i = 0 ; i < gunInfoArray.Length; i++){
			if (i==index) {
				gunInfoArray[i].gameObject.SetActive(true);
				Guns[i].gameObject.SetActive(true);
				GunLights[i].gameObject.SetActive(true);
				Buy_Btn.guiTexture.texture = Buy_btn_Textures[i];
				activeIndex = i;
			}else {
				gunInfoArray[i].gameObject.SetActive(false);
				GunLights[i].gameObject.SetActive(false);
				Guns[i].gameObject.SetActive(false);
			}
		}
	}
	
	void SetToActiveButton(GameObject gObject, string loadLevel) {
		if (gObject.name == "Next_Btn") {
			AudioSource.PlayClipAtPoint(startBtnSound,transform.position,0.75f);
			Loading.levelName = loadLevel;
			loadLevelName = "Loading";
		}else{
			AudioSource.PlayClipAtPoint(buttonSound,transform.position,0.25f);
			loadLevelName = loadLevel;
		}
		
		iTween.ScaleTo(gObject.gameObject ,
			iTween.Hash("x",-0.02f,
			"y",-0.02f,
			"time",0.1f,
			"delay",0.1f,
			"easetype","easeInOutQuart"));
		
		iTween.ScaleTo(gObject.gameObject,
			iTween.Hash("x",0,
			"y",0,
			"time",0.1f,
			"delay",0.2f,
			"easetype","easeInOutQuart",
			"onComplete","RequestToLoadLevel",
			"onCompleteTarget",this.gameObject));
	}
	
	void RequestToLoadLevel() {
		if (loadLevelName == null) {
			loadLevelName = "UpgradePage";
		}
		
		Application.LoadLevel(loadLevelName);
	}
	
	private void OnDialogClose1(MNDialogResult result) {
		switch(result) {
		case MNDialogResult.YES:
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
			Debug.Log("Yes button pressed");
			break;	
		case MNDialogResult.NO:
			Debug.Log("No button pressed");
			break;
		}
	}
	
}
