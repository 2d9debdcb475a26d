/*
 * Runs the settings screen. Start sizes each GUITexture through ScaleController, parks most
 * buttons one viewport unit off screen, tweens them back to their stored positions, then shrinks
 * the OBMENO logo away. Update sends each left-click to MovingControls, which hit-tests the
 * buttons by screen rect. A pressed button plays buttonSound, stores its target scene in
 * loadLevelName and runs a two-step scale tween. That tween's completion message calls
 * RequestToLoadLevel, or Reset for the reset button. The static previousPage and the GameEnums
 * fields isBackButtonPressed and prevScreen carry navigation state across scene loads, so Back can
 * return to the screen that opened settings.
 */
using UnityEngine;

public class SettingPage : MonoBehaviour {

    GUITexture HealthBar_Front;
    GUITexture HealthBar_Back;
    GUITexture Plus_Btn;
    GUITexture Plus_Base;
    GUITexture Back_Btn;
    GUITexture Help_Btn;
    GUITexture Moregames_Btn;
    GUITexture Up_Strip;
    GUITexture Down_Strip;
    GUITexture Sound_Icon;
    GUITexture Reset_Btn;
    GUITexture Sound_Text;
    GUITexture OBMENOLogoScreen;
    /// <summary>
    /// Style for the money label drawn in OnGUI; it is public and nothing here assigns it, so it
    /// comes from the Inspector.
    /// </summary>
    public GUIStyle guiStyleTextForMoney;
    /// <summary>
    /// Copy of the saved bank balance, read once in Start; OnGUI draws this copy rather than
    /// reading PlayerPrefs each frame.
    /// </summary>
    int moneyInTheBank;

    /// <summary>
    /// Scene name read by RequestToLoadLevel; SetToActiveButton sets it before starting the tween
    /// that ends in the load.
    /// </summary>
    string loadLevelName = string.Empty;

    /// <summary>
    /// Static, so it outlives scene loads and keeps the Back target across visits to this scene.
    /// </summary>
    public static string previousPage;

    // Use this for initialization
    void Start () {

        // On a normal arrival the Back target is taken from GameEnums.prevScreen; when
        // isBackButtonPressed is true, previousPage keeps the value recorded on an earlier visit.
        if (GameEnums.isBackButtonPressed == false)
        {
            previousPage = GameEnums.prevScreen;
            print(previousPage);
            GameEnums.isBackButtonPressed = false;
        }
        else
        {
            // The flag is cleared on both paths, so it affects only the first Start after it was
            // set.
            GameEnums.isBackButtonPressed = false;
        }

        // Records this scene's name after previousPage has read the old value, so a screen opened
        // from here can treat settings as its previous screen.
        GameEnums.prevScreen = Application.loadedLevelName;



        OBMENOLogoScreen = GameObject.Find("OBMENO").guiTexture;
        _obmenoLogoPos = OBMENOLogoScreen.transform.position;
        OBMENOLogoScreen.transform.position = new Vector3(_obmenoLogoPos.x, _obmenoLogoPos.y, _obmenoLogoPos.z);
        // Must run before the next line: buttoncalculations takes the logo's current inset size
        // and a 1280x480 reference, and leaves the ydashval and zval values that the next line
        // divides by.
        guiControl.buttoncalculations(OBMENOLogoScreen.gameObject.guiTexture.pixelInset.width, OBMENOLogoScreen.gameObject.guiTexture.pixelInset.height, 1280, 480); // button orginal Positions width and height 
        // Both the width and the height divide Screen.width, so the logo's size follows screen
        // width only; the inset starts at 0,0 from the object's position.
        OBMENOLogoScreen.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval); // new button Positions 

        // PlayerPrefs.GetInt returns 0 when the key has never been written.
        moneyInTheBank = PlayerPrefs.GetInt(GameEnums.moneyInTheBank);

        Up_Strip = GameObject.Find("Up_Strip").guiTexture;
        SetToScaleController(Up_Strip);

        Down_Strip = GameObject.Find("Down_Strip").guiTexture;
        SetToScaleController(Down_Strip);

        Moregames_Btn = GameObject.Find("Moregames_Btn").guiTexture;
        // Each button's resting position is saved before it is shifted, and the tweens below move
        // it back there. GUITexture positions are viewport fractions, so a shift of 1 moves it a
        // full screen width or height away.
        _morePos = Moregames_Btn.transform.position;
        SetToScaleController(Moregames_Btn);
        // More games and Help start one screen to the left; Plus, Plus_Base and Back start one
        // screen above; the sound icon, sound text and Reset start one screen below.
        Moregames_Btn.transform.position = new Vector3(Moregames_Btn.transform.position.x - 1f, Moregames_Btn.transform.position.y, Moregames_Btn.transform.position.z);

        Help_Btn = GameObject.Find("Help_Btn").guiTexture;
        SetToScaleController(Help_Btn);
        _helpPos = Help_Btn.transform.position;
        Help_Btn.transform.position = new Vector3(Help_Btn.transform.position.x - 1f, Help_Btn.transform.position.y, Help_Btn.transform.position.z);

        Plus_Btn = GameObject.Find("Plus_Btn").guiTexture;
        _plus_Pos = Plus_Btn.transform.position;
        Plus_Btn.transform.position = new Vector3(_plus_Pos.x , _plus_Pos.y + 1f, _plus_Pos.z);
        SetToScaleController(Plus_Btn);

        Plus_Base = GameObject.Find("Plus_Base").guiTexture;
        _plusBase_Pos = Plus_Base.transform.position;
        Plus_Base.transform.position = new Vector3(_plusBase_Pos.x, _plusBase_Pos.y + 1f, _plusBase_Pos.z);
        SetToScaleController(Plus_Base);

        Back_Btn = GameObject.Find("Back_Btn").guiTexture;
        _back_Pos = Back_Btn.transform.position;
        Back_Btn.transform.position = new Vector3(_back_Pos.x, _back_Pos.y + 1f, _back_Pos.z);
        SetToScaleController(Back_Btn);

        Sound_Icon = GameObject.Find("Sound_Icon").guiTexture;
        _soundIconPos = Sound_Icon.transform.position;
        Sound_Icon.transform.position = new Vector3(_soundIconPos.x, _soundIconPos.y - 1f, _soundIconPos.z);
        SetToScaleController(Sound_Icon);

        Sound_Text = GameObject.Find("Sound_Text").guiTexture;
        _soundTextPos = Sound_Text.transform.position;
        Sound_Text.transform.position = new Vector3(_soundTextPos.x, _soundTextPos.y - 1f, _soundTextPos.z);
        SetToScaleController(Sound_Text);

        Reset_Btn = GameObject.Find("Reset_Btn").guiTexture;
        _resetPos = Reset_Btn.transform.position;
        Reset_Btn.transform.position = new Vector3(_resetPos.x, _resetPos.y - 1f, _resetPos.z);
        SetToScaleController(Reset_Btn);

        // The health bar pieces are only scaled, never moved or animated.
        HealthBar_Front = GameObject.Find("HealthBar_Front").guiTexture;
        SetToScaleController(HealthBar_Front);

        HealthBar_Back = GameObject.Find("HealthBar_Back").guiTexture;
        SetToScaleController(HealthBar_Back);

        // Only x and y are tweened. The stagger by delay is: sound icon and text at 0.8 s, lasting
        // 0.2 s; More games, Back, Plus and Plus_Base at 0.9 s; Reset at 1.0 s; Help at 1.1 s. The
        // last 0.5 s move ends at 1.6 s.
        iTween.MoveTo(Moregames_Btn.gameObject,
                                            iTween.Hash(
                                                "x", _morePos.x,
                                                "y", _morePos.y,
                                                "time", 0.5,
                                                "delay", 0.9,
                                                "easetype", "easeOutQuint")
                                            );

        iTween.MoveTo(Help_Btn.gameObject,
                                            iTween.Hash(
                                                "x", _helpPos.x,
                                                "y", _helpPos.y,
                                                "time", 0.5,
                                                "delay", 1.1,
                                                "easetype", "easeOutQuint")
                                            );

        iTween.MoveTo(Back_Btn.gameObject,
                                            iTween.Hash(
                                                "x", _back_Pos.x,
                                                "y", _back_Pos.y,
                                                "time", 0.5,
                                                "delay", 0.9,
                                                "easetype", "easeOutQuint")
                                            );

        iTween.MoveTo(Plus_Btn.gameObject,
                                            iTween.Hash(
                                                "x", _plus_Pos.x,
                                                "y", _plus_Pos.y,
                                                "time", 0.5,
                                                "delay",0.9,
                                                "easetype", "easeOutQuint")
                                            );

        iTween.MoveTo(Plus_Base.gameObject,
                                            iTween.Hash(
                                                "x", _plusBase_Pos.x,
                                                "y", _plusBase_Pos.y,
                                                "time", 0.5,
                                                "delay",0.9,
                                                "easetype", "easeOutQuint")
                                            );

        iTween.MoveTo(Sound_Icon.gameObject,
                                            iTween.Hash(
                                                "x", _soundIconPos.x,
                                                "y", _soundIconPos.y,
                                                "time", 0.2,
                                                "delay",0.8,
                                                "easetype", "easeOutQuint")
                                            );

        iTween.MoveTo(Sound_Text.gameObject,
                                            iTween.Hash(
                                                "x", _soundTextPos.x,
                                                "y", _soundTextPos.y,
                                                "time", 0.2,
                                                "delay", 0.8,
                                                "easetype", "easeOutQuint")
                                            );

        iTween.MoveTo(Reset_Btn.gameObject,
                                            iTween.Hash(
                                                "x", _resetPos.x,
                                                "y", _resetPos.y,
                                                "time", 0.2,
                                                "delay", 1,
                                                "easetype", "easeOutQuint")
                                            );

        // After 0.4 s the logo fades to half alpha while its scale tweens to 0 over 0.1 s. A
        // GUITexture's transform scale adds a screen-proportional size on top of pixelInset, so
        // scale 0 leaves only the inset size.
        iTween.FadeTo(OBMENOLogoScreen.gameObject,
                                            iTween.Hash(
                                                "alpha", 0.5,
                                                "time", 0.1,
                                                "delay", 0.4,
                                                "easetype", "easeInQuad")
                                            );

        iTween.ScaleTo(OBMENOLogoScreen.gameObject,
                                                iTween.Hash(
                                                    "x", 0,
                                                    "y", 0,
                                                    "time", 0.1,
                                                    "delay", 0.4,
                                                    "easetype", "easeOutBounce")
                                                );
    }

    void Update()
    {
        // GetMouseButtonDown is true only on the frame the press begins, so holding the button
        // fires once.
        if (Input.GetMouseButtonDown(0))
        {
            MovingControls(Input.mousePosition);
        }
    }

    /// <summary>
    /// Each button has its own if, so a point inside two overlapping rects triggers both.
    /// GetScreenRect and Input.mousePosition both use pixel coordinates from the bottom-left
    /// corner, so no conversion is needed.
    /// </summary>
    void MovingControls(Vector2 position)
    {
        if (Moregames_Btn.GetScreenRect().Contains(position))
        {
            // When Instance tests false the tap does nothing, with no sound and no animation.
            if (OBMENOAdsManager.Instance)
                OBMENOAdsManager.Instance.ShowMoreGames(); // show more games
        }

        if (Back_Btn.GetScreenRect().Contains(position))
        {
            // previousPage is null if no screen was ever recorded; RequestToLoadLevel then falls
            // back to UpgradePage.
            SetToActiveButton(Back_Btn.gameObject, previousPage);
            // Set at tap time, about 0.3 s before the scene actually loads; SettingPage's Start
            // reads and clears this flag.
            GameEnums.isBackButtonPressed = true;
        }

        if (Reset_Btn.GetScreenRect().Contains(position))
        {
            // No scene change here; saved progress is rewritten only when the press animation
            // finishes.
            SetToActiveButtonEffectReset(Reset_Btn.gameObject);
        }

        if (Plus_Btn.GetScreenRect().Contains(position))
        {
            SetToActiveButton(Plus_Btn.gameObject, "Store");
        }

        if (Help_Btn.GetScreenRect().Contains(position))
        {
            SetToActiveButton(Help_Btn.gameObject, "HelpPage");
        }
    }

    /// <summary>
    /// Same press animation as SetToActiveButton, except that it ends by calling Reset instead of
    /// loading a scene, and loadLevelName is left unchanged.
    /// </summary>
    void SetToActiveButtonEffectReset(GameObject gObject)
    {
        AudioSource.PlayClipAtPoint(buttonSound, this.transform.position, 0.25f);
        // Scale -0.02 shrinks the texture by 2% of the screen on each axis, over 0.1 s starting
        // 0.1 s after the tap.
        iTween.ScaleTo(gObject.gameObject,
                                        iTween.Hash(
                                            "x", -0.02,
                                            "y", -0.02,
                                            "time", 0.1,
                                            "delay", 0.1,
                                            "easetype", "easeInOutQuart")
                                        ); // Scale Down

        // Returns the scale to 0 between 0.2 s and 0.3 s. iTween calls the onComplete method by
        // name on onCompleteTarget, so renaming Reset breaks the callback without a compile error.
        iTween.ScaleTo(gObject.gameObject,
                                        iTween.Hash(
                                            "x", 0,
                                            "y", 0,
                                            "time", 0.1,
                                            "delay", 0.2,
                                            "easetype", "easeInOutQuart",
                                            "onComplete", "Reset",
                                            "onCompleteTarget", this.gameObject)
                                        ); //scale up
    }

    /// <summary>
    /// Rewrites saved progress to start values: two unlocked guns, wave 1 for both the current and
    /// saved wave in all three scenes, scene 1 selected, zero money and the load flag off.
    /// currentGunActive and TotalUnlockedEnvironments keep their values.
    /// </summary>
    void Reset()
    {
        PlayerPrefs.SetInt(GameEnums.unlockdGuns, 2);
        PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene1, 1);
        PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene2, 1);
        PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene3, 1);
        PlayerPrefs.SetInt(GameEnums.SelectedSceneNoFromSelectLevelPage, 1);
        PlayerPrefs.SetInt(GameEnums.moneyInTheBank, 0);
        PlayerPrefs.SetInt(GameEnums.isLoadGame, 0);
        PlayerPrefs.SetInt(GameEnums.currentWaveNoScene1, 1);
        PlayerPrefs.SetInt(GameEnums.currentWaveNoScene2, 1);
        PlayerPrefs.SetInt(GameEnums.currentWaveNoScene3, 1);
    }

    /// <summary>
    /// Unity can call OnGUI several times per frame, for layout and for each input event.
    /// </summary>
    void OnGUI()
    {
        // Called before drawing, so the label rect below is laid out under the scale it sets.
        ScaleController.setGUIScale();
        // Lower GUI depth draws on top, so -2 places the label over OnGUI content with a higher
        // depth.
        GUI.depth = -2;
        // Fixed 200x200 rect at (1090.44, 40.96) in the scaled space set above.
        GUI.Label(new Rect(1090.44f, 40.96f, 200, 200), moneyInTheBank.ToString(), guiStyleTextForMoney);
    }

    /// <summary>
    /// Rebuilds pixelInset from the texture's current width and height through
    /// ScaleController.scaledRect, with the x and y offset set to 0, so any inset offset on the
    /// object is dropped. Only pixelInset changes, so its order relative to position changes in
    /// Start does not matter.
    /// </summary>
    void SetToScaleController(GUITexture guiObject)
    {

        guiObject.pixelInset = ScaleController.scaledRect(0, 0,
                                                           guiObject.gameObject.guiTexture.pixelInset.width,
                                                           guiObject.gameObject.guiTexture.pixelInset.height
                                                           );
    }

    /// <summary>
    /// The scene load waits for the second tween, which ends about 0.3 s after the tap (0.2 s delay
    /// plus 0.1 s).
    /// </summary>
    void SetToActiveButton(GameObject gObject, string loadLevel)
    {
        // Volume 0.25, played at this object's position.
        AudioSource.PlayClipAtPoint(buttonSound, this.transform.position, 0.25f);
        // Shared field: if a second button is pressed before the first tween completes, both
        // callbacks load the later target.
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

    Vector3 _titlePos;

    // public Audio related

    public AudioClip buttonSound;

    Vector3 _homePos;
    /// <summary>
    /// Resting positions captured in Start and used as slide-in targets.
    /// </summary>
    Vector3 _soundTextPos;
    Vector3 _soundIconPos;
    Vector3 _resetPos;
    Vector3 _obmenoLogoPos;
    Vector3 _morePos;
    Vector3 _helpPos;
    Vector3 _back_Pos;
    Vector3 _plusBase_Pos;
    Vector3 _plus_Pos;
    Vector3 _continuePos;

    /// <summary>
    /// Reached through iTween's onComplete message. The name can be null here only when Back passed
    /// a null previousPage; in that case UpgradePage is loaded instead.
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
