/*
 * Runs the title screen. Start requests a menu ad, sends an analytics event, slides the New Game
 * and Load Game buttons up from below the screen, fades the text in and writes first-run defaults
 * to PlayerPrefs when they are missing. Update passes left-clicks to MovingControls, which sets
 * the load flag and wave counters for the tapped button and starts its press animation. That
 * animation's completion message calls RequestToLoadLevel, which loads the stored scene.
 */
using UnityEngine;

public class TitlePage : MonoBehaviour {

    GUITexture LoadGame_Btn;
    GUITexture NewGame_Btn;
    GUITexture title;
    GUITexture boardBg;

    Vector3 LoadGame_Btn_Pos;
    Vector3 NewGame_Btn_Pos;
    GUITexture mainBg;

    GUITexture text;

    /// <summary>
    /// Target scene for RequestToLoadLevel; only SetToActiveButton sets it.
    /// </summary>
    string loadLevelName = string.Empty;

    public AudioClip buttonSound;

    public bool isCheckFade;

    // Use this for initialization
    void Start () {

	    // The ad is requested only when Instance tests true; the analytics event below is sent
	    // either way.
	    if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
        }

        Analytics.gua.sendEventHit("balutm", "ShowAdMenu");

        text = GameObject.Find("Text").guiTexture;
        SetToScaleController(text);

        LoadGame_Btn = GameObject.Find("LoadGame_Btn").guiTexture;
        LoadGame_Btn_Pos = LoadGame_Btn.transform.position;
        // Both buttons start one viewport height below their saved positions and slide up over 0.4
        // s, New Game after 0.8 s and Load Game after 1.0 s.
        LoadGame_Btn.transform.position = new Vector3(LoadGame_Btn.transform.position.x, LoadGame_Btn.transform.position.y - 1f, LoadGame_Btn.transform.position.z);
        SetToScaleController(LoadGame_Btn);

        NewGame_Btn = GameObject.Find("NewGame_Btn").guiTexture;
        NewGame_Btn_Pos = NewGame_Btn.transform.position;
        NewGame_Btn.transform.position = new Vector3(NewGame_Btn.transform.position.x, NewGame_Btn.transform.position.y - 1f, NewGame_Btn.transform.position.z);
        SetToScaleController(NewGame_Btn);

        iTween.MoveTo(NewGame_Btn.gameObject,
                                            iTween.Hash(
                                                "x", NewGame_Btn_Pos.x,
                                                "y", NewGame_Btn_Pos.y,
                                                "time", 0.4, "delay", 0.8,
                                                "volume", 1d,
                                                "easetype", "easeInOutQuint")
                                            ); //NewGame iTween start 

        iTween.MoveTo(LoadGame_Btn.gameObject,
                                            iTween.Hash(
                                                "x", LoadGame_Btn_Pos.x,
                                                "y", LoadGame_Btn_Pos.y,
                                                "time", 0.4,
                                                "delay", 1,
                                                "volume", 1d,
                                                "easetype", "easeInOutQuint")
                                            ); //LoadGame iTween start

        FadeToMax();

        // Guarded separately from the block below, so this key gets its default even when
        // unlockdGuns already exists.
        if (PlayerPrefs.HasKey(GameEnums.TotalUnlockedEnvironments) == false)
        {
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments, 1);
        }
        
        // A missing unlockdGuns key is treated as a first run, and every listed progress key gets
        // its start value. Unlike SettingPage.Reset, this block also sets currentGunActive and
        // TotalUnlockedEnvironments.
        if(!PlayerPrefs.HasKey(GameEnums.unlockdGuns))
        {
            PlayerPrefs.SetInt(GameEnums.unlockdGuns, 2);
            PlayerPrefs.SetInt(GameEnums.currentWaveNoScene1, 1);
            PlayerPrefs.SetInt(GameEnums.currentWaveNoScene2, 1);
            PlayerPrefs.SetInt(GameEnums.currentWaveNoScene3, 1);
            PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene1, 1);
            PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene2, 1);
            PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene3, 1);
            PlayerPrefs.SetInt(GameEnums.SelectedSceneNoFromSelectLevelPage, 1);
            PlayerPrefs.SetInt(GameEnums.moneyInTheBank, 0);
            PlayerPrefs.SetInt(GameEnums.isLoadGame, 0);
            PlayerPrefs.SetInt(GameEnums.currentGunActive, 1);
            PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments, 1);
        }

        // Health is set to 100 each time the title screen starts, not only on a first run.
        PlayerPrefs.SetFloat(GameEnums.playerHealth, 100);
        

    }

    /// <summary>
    /// Fades the Text texture to half alpha over 0.8 s, after a 0.5 s delay.
    /// </summary>
    void FadeToMax()
    {
        
        iTween.FadeTo(text.gameObject,
                                        iTween.Hash(
                                            "alpha", 0.5,
                                            "time", 0.8,
                                            "delay", 0.5,
                                            "easetype", "easeInOutBounce")
                                        ); //Text  
        
    }

    // Update is called once per frame
    void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
    }

    void MovingControls(Vector2 position)
    {



        // The else-if means one tap selects at most one button, with New Game winning when the
        // rects overlap.
        if (NewGame_Btn.GetScreenRect().Contains(position))
        {
            // New Game clears the load flag and the current wave of each scene, but leaves the
            // saved waves, money and guns as they are.
            PlayerPrefs.SetInt(GameEnums.isLoadGame, 0);
            PlayerPrefs.SetInt(GameEnums.currentWaveNoScene1, 1);
            PlayerPrefs.SetInt(GameEnums.currentWaveNoScene2, 1);
            PlayerPrefs.SetInt(GameEnums.currentWaveNoScene3, 1);
            SetToActiveButton(NewGame_Btn.gameObject,"MenuPage");
        }
        else if (LoadGame_Btn.GetScreenRect().Contains(position))
        {
            // Load Game only sets the flag; both buttons lead to MenuPage.
            PlayerPrefs.SetInt(GameEnums.isLoadGame, 1);
            SetToActiveButton(LoadGame_Btn.gameObject, "MenuPage");
        }


    }

    /// <summary>
    /// Resizes pixelInset through ScaleController.scaledRect from its current width and height, and
    /// resets its offset to 0.
    /// </summary>
    void SetToScaleController(GUITexture guiObject)
    {

        guiObject.pixelInset = ScaleController.scaledRect(0, 0,
                                                           guiObject.gameObject.guiTexture.pixelInset.width,
                                                           guiObject.gameObject.guiTexture.pixelInset.height
                                                           );
    }

    /// <summary>
    /// The caller has already written PlayerPrefs, so the load only waits for the press tween,
    /// about 0.3 s after the tap. The onComplete name must stay in step with RequestToLoadLevel.
    /// </summary>
    void SetToActiveButton(GameObject gObject, string loadLevel)
    {
        AudioSource.PlayClipAtPoint(buttonSound, this.transform.position, 0.25f);
        loadLevelName = loadLevel;
        iTween.ScaleTo(gObject.gameObject,
                                        iTween.Hash(
                                            "x", -0.02,
                                            "y", -0.02,
                                            "time", 0.1,
                                            "delay", 0.1,
                                            "easetype", "easeInOutQuart")
                                        ); // Scale Down

        iTween.ScaleTo(gObject.gameObject,
                                        iTween.Hash(
                                            "x", 0,
                                            "y", 0,
                                            "time", 0.1,
                                            "delay", 0.2,
                                            "easetype", "easeInOutQuart",
                                            "onComplete", "RequestToLoadLevel",
                                            "onCompleteTarget", this.gameObject)
                                        ); //scale up

    }

    /// <summary>
    /// Both buttons on this page pass MenuPage, so the UpgradePage branch is not reached from them.
    /// </summary>
    void RequestToLoadLevel()
    {
        if (loadLevelName == null)
        {
            loadLevelName = "UpgradePage";
            Application.LoadLevel(loadLevelName);
        }
        else
        {
            Application.LoadLevel(loadLevelName);
        }
    }
}
