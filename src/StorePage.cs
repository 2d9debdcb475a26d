/*
 * Runs the in-game store screen: it shows the player's banked money, plays intro tweens, hides the
 * no-ads buy button once that purchase is recorded, and returns to the previous screen when the
 * back button is tapped. Start sets up everything else, in order: it records where navigation came
 * from, reads the saved money and finds and rescales the GUI textures. Update sends clicks to the
 * back-button check, which plays a press tween whose completion callback loads the stored level.
 * Handlers for in-app purchase failures are added in Start and removed in OnDestroy.
 */
using UnityEngine;

public class StorePage : MonoBehaviour {
	string loadLevelName = string.Empty;
    GUITexture NAdsBuyBtn, levelandGunUnlockBuyBtn;
	/// <summary>
	/// Only the first totals entries of SliderPos are filled by Start; with 7 that is indexes 0 to
	/// 6 of the 10-slot array.
	/// </summary>
	int index, totals = 7;
    GUITexture NoAdsBg;
    GUITexture Menu_Bg;
    GUITexture HealthBar_Front;
    GUITexture HealthBar_Back;
    GUITexture Back_Btn;
    public static string previousPage;
    GUITexture storeBg;
    GUITexture title;
    GUITexture Bank_Bg;

    Vector3 _titlePos;
    Vector3 _morePos;
    Vector3 _settingsPos;
    GameObject Slider;
        Vector3[] SliderPos = new Vector3[10];
    Vector3 touchPos;
    Vector3 _backPos;
    Vector3 _boardPos;
    GUITexture up_Strip;
    Vector3 _back_Pos;
    public AudioClip buttonSound;
    Vector3 _ScrollNextBtnPos;
	public GUIStyle guiStyleTextForMoney;
	int moneyInTheBank;
	bool onTimeclick;
	/// <summary>
	/// Sets the GUI scale before drawing, so the fixed label rectangle is in scaled coordinates;
	/// the lower depth draws it over other GUI with a higher depth.
	/// </summary>
	void OnGUI()
	{
		ScaleController.setGUIScale();
		GUI.depth = -2;
		GUI.Label(new Rect(1090.44f, 40.96f, 200, 200), moneyInTheBank.ToString (), guiStyleTextForMoney);
	}
	bool mgamesclicked;
	void Start()
	{
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        
        // Arriving normally, the screen named in prevScreen becomes the back target; arriving via
        // a back press keeps the stored previousPage. The flag is cleared either way.
        if(!GameEnums.isBackButtonPressed)
        {
            previousPage = GameEnums.prevScreen;
            GameEnums.isBackButtonPressed = false;
        }
        else
            GameEnums.isBackButtonPressed = false;
        // Recorded after previousPage is read, so the next screen sees this store as its previous
        // screen.
        GameEnums.prevScreen = Application.loadedLevelName;
		moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);
        Slider = GameObject.Find("Slider");

        up_Strip = GameObject.Find("Up_Strip").guiTexture;
        SetToScaleController(up_Strip);

        Bank_Bg = GameObject.Find("Bank_Bg").guiTexture;
        SetToScaleController(Bank_Bg);

        Menu_Bg = GameObject.Find("MenuBg").guiTexture;
        SetToScaleController(Menu_Bg);


        HealthBar_Front = GameObject.Find("HealthBar_Front").guiTexture;
        SetToScaleController(HealthBar_Front);

        HealthBar_Back = GameObject.Find("HealthBar_Back").guiTexture;
        SetToScaleController(HealthBar_Back);

        Back_Btn = GameObject.Find("Back_Btn").guiTexture;
        _back_Pos = Back_Btn.transform.position;
        // Shifted up one unit so the delayed MoveTo below can slide it back to its saved position.
        Back_Btn.transform.position = new Vector3(_back_Pos.x, _back_Pos.y + 1, _back_Pos.z);
        SetToScaleController(Back_Btn);

        for (int i = 1; i <= totals; i++)
        {
            
            // Each x is the slider's x times a growing factor: with x = 0.5 and i = 3 the value is
            // 0.5 * 0.57 = 0.285.
            SliderPos[i - 1] = new Vector3(Slider.transform.position.x * (i * 0.19f), Slider.transform.position.y, Slider.transform.position.z);
            
        }

        // loads bank base animation
        iTween.ScaleTo(Bank_Bg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.8f, "delay", 0.1, "easetype", iTween.EaseType.easeOutQuint));

        // loads back button animation
        iTween.MoveTo(Back_Btn.gameObject, iTween.Hash("x", _back_Pos.x, "y", _back_Pos.y, "time", 0.5, "delay", 0.9, "easetype", iTween.EaseType.easeOutQuint));

		NAdsBuyBtn = GameObject.Find("NoAdsBuyBtn").guiTexture;
		checkLocks();
        onTimeclick = false;
    }
    void checkLocks()
    {
        // Hides the button only when the saved flag is exactly "true" and the button was found.
        if(PlayerPrefs.GetString(GameEnums.NoAdsDone) == "true" && NAdsBuyBtn != null)
        {
            NAdsBuyBtn.gameObject.SetActive(false);
        }
    }


    void purchaseFailedEvent(string error, int errorcode)
	{
		onTimeclick = false;
    }

    void queryInventoryFailedEvent(string error)
    {
    }

    /// <summary>
    /// The events are static, so unsubscribing keeps them from calling this destroyed screen.
    /// </summary>
    void OnDestroy()
    {
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
    }

    void Update()
    {
        // mouse down
        if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
    }

    void MovingControls(Vector2 position)
    {
        if (Back_Btn.GetScreenRect().Contains(position))        {
            SetToActiveButton(Back_Btn.gameObject, previousPage);
            GameEnums.isBackButtonPressed = true;
        }
    }

    void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);
    }

    void SetToActiveButton(GameObject gObject, string loadLevel)
    {
        AudioSource.PlayClipAtPoint(buttonSound, transform.position, 0.25f);

        loadLevelName = loadLevel;
        // Shrinks slightly and then returns to normal scale; the second tween's onComplete calls
        // RequestToLoadLevel on this object once the press animation ends.
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", -0.02, "y", -0.02, "time", 0.1, "delay", 0.1, "easetype", iTween.EaseType.easeInOutQuart));
        iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0.2, "easetype", iTween.EaseType.easeInOutQuart, "onComplete", "RequestToLoadLevel", "onCompleteTarget", gameObject));
    }

    void RequestToLoadLevel()
    {
        // A null target falls back to UpgradePage; an empty string is passed through unchanged.
        if (loadLevelName == null)
            loadLevelName = "UpgradePage";
        Application.LoadLevel(loadLevelName);
    }
}
