/*
 * Runs the help screen. Start finds its GUITexture elements by name, scales them, shifts some away
 * from their places and tweens them back with iTween, and reads the player's banked money for
 * display. Each click is tested against every button's screen rectangle. A hit plays a press
 * tween, and the tween's completion loads the chosen scene. The page also stores the previous
 * screen in a static field unless it was reached through a back press.
 */
using UnityEngine;

public class HelpPage : MonoBehaviour {
	
	GUITexture HealthBar_Front,HealthBar_Back, Plus_Btn, Plus_Base, Back_Btn, Setting_Btn, Moregames_Btn,Up_Strip;

	GUITexture Help_Screen;

	private string loadLevelName = string.Empty;

	public GUIStyle guiStyleTextForMoney;
	
	int moneyInTheBank;

	Vector3 _titlePos,_homePos,_soundPos,_back_Pos,_helpScreenPos,_morePos,_settingsPos,_continuePos;
	
	public static string previousPage;
	
	void Start()
	{
		// Whichever branch runs, the back flag ends up false, so it only affects the next page
		// that is opened.
		if(!GameEnums.isBackButtonPressed)
		{
			previousPage=GameEnums.prevScreen;	
			GameEnums.isBackButtonPressed=false;
		}
		else
		{
			GameEnums.isBackButtonPressed=false;
		}
				
		// The current scene is recorded so the next page can return here.
		GameEnums.prevScreen=Application.loadedLevelName;
		Help_Screen = GameObject.Find("Help_Screen").guiTexture;
		_helpScreenPos = Help_Screen.transform.position;
		Help_Screen.transform.position = new Vector3(_helpScreenPos.x, _helpScreenPos.y, _helpScreenPos.z);
		guiControl.buttoncalculations(Help_Screen.gameObject.guiTexture.pixelInset.width, Help_Screen.gameObject.guiTexture.pixelInset.height, 1280, 480);
		// The help image is sized from the screen width divided by guiControl values that were
		// computed from its own size against 1280 by 480.
		Help_Screen.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		
		moneyInTheBank=PlayerPrefs.GetInt(GameEnums.moneyInTheBank);
		
		Up_Strip=GameObject.Find("Up_Strip").guiTexture;
		this.SetToScaleController(Up_Strip);

		Moregames_Btn = GameObject.Find("Moregames_Btn").guiTexture;
		_morePos = Moregames_Btn.transform.position;
		this.SetToScaleController(Moregames_Btn);
		// The button is moved one unit left, which puts it off screen in viewport coordinates, and
		// the MoveTo below slides it back to its stored position.
		Moregames_Btn.transform.position = new Vector3(Moregames_Btn.transform.position.x-1, Moregames_Btn.transform.position.y, Moregames_Btn.transform.position.z);

		Setting_Btn = GameObject.Find("Setting_Btn").guiTexture;
		this.SetToScaleController(Setting_Btn);
		_settingsPos = Setting_Btn.transform.position;
		Setting_Btn.transform.position = new Vector3(Setting_Btn.transform.position.x-1, Setting_Btn.transform.position.y, Setting_Btn.transform.position.z);

	
		Plus_Btn = GameObject.Find("Plus_Btn").guiTexture;
		this.SetToScaleController(Plus_Btn);
		
		Plus_Base = GameObject.Find("Plus_Base").guiTexture;
		this.SetToScaleController(Plus_Base);
		
		Back_Btn = GameObject.Find("Back_Btn").guiTexture;
		_back_Pos = Back_Btn.transform.position;

		// The button is moved one unit up and tweened back down to _back_Pos below.
		Back_Btn.transform.position = new Vector3(_back_Pos.x, _back_Pos.y+1, _back_Pos.z);
		this.SetToScaleController(Back_Btn);
		HealthBar_Front=GameObject.Find("HealthBar_Front").guiTexture;
		this.SetToScaleController(HealthBar_Front);
		HealthBar_Back=GameObject.Find("HealthBar_Back").guiTexture;
		this.SetToScaleController(HealthBar_Back);
	
		iTween.MoveTo(Moregames_Btn.gameObject, iTween.Hash("x", _morePos.x, "y",_morePos.y, "time", 0.5, "delay",0.9,"easetype","easeOutQuint"));
		iTween.MoveTo(Setting_Btn.gameObject, iTween.Hash("x", _settingsPos.x,"y",_settingsPos.y, "time", 0.5, "delay",1.1,"easetype","easeOutQuint"));
		iTween.FadeTo(Plus_Btn.gameObject, iTween.Hash("alpha", 0.5,"time",0.1,"delay",0.4,"easetype","easeInQuad")); 
		iTween.ScaleTo(	Plus_Btn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.15, "delay", 0.4, "easetype", "easeOutBounce") );
		iTween.FadeTo(Plus_Base.gameObject, iTween.Hash("alpha", 0.5,"time",0.1,"delay",0.4,"easetype","easeInQuad")); 
		iTween.ScaleTo(	Plus_Base.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.15, "delay", 0.4, "easetype", "easeOutBounce") );
		iTween.MoveTo(Back_Btn.gameObject, iTween.Hash("x", _back_Pos.x, "y",_back_Pos.y, "time", 0.5, "delay",0.9,"easetype","easeOutQuint"));
	   iTween.FadeTo(Help_Screen.gameObject, iTween.Hash("alpha", 0.5,"time",0.1,"delay",0.4,"easetype","easeInQuad")); 
		iTween.ScaleTo(	Help_Screen.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0.4, "easetype", "easeOutBounce") );
		
	}
	
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			MovingControls(Input.mousePosition);
		}
	}
	
	void MovingControls(Vector2 position)
	{
		// The buttons are tested separately, not as alternatives, so overlapping rectangles would
		// each fire; the last SetToActiveButton call decides loadLevelName.
		if (Moregames_Btn.GetScreenRect().Contains(position))
		{
			if (OBMENOAdsManager.Instance)
				OBMENOAdsManager.Instance.ShowMoreGames();
		}
		
		
		
		if (Back_Btn.GetScreenRect().Contains(position))
		{
			// Back and Settings both lead to "SettingPage" and set the back flag.
			SetToActiveButton(Back_Btn.gameObject,"SettingPage");
			GameEnums.isBackButtonPressed=true;
		}
		
		if (Plus_Btn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(Plus_Btn.gameObject,"Store");
			
		}
		
		if (Setting_Btn.GetScreenRect().Contains(position))
		{
			SetToActiveButton(Setting_Btn.gameObject,"SettingPage");
			GameEnums.isBackButtonPressed=true;
		}

	}
	
	
	
	void OnGUI()
	{
		ScaleController.setGUIScale();
		GUI.depth = -2;
		
		// The position is in the scaled GUI space set by ScaleController. The money value is read
		// once in Start and is not refreshed here.
		GUI.Label(new Rect(1090.44f,40.96f,200.0f,200.0f),moneyInTheBank.ToString(), guiStyleTextForMoney); 
	}
	
	void SetToScaleController(GUITexture guiObject) 
	{
		// The inset is rebuilt at the origin with the texture's current width and height scaled by
		// ScaleController.
		guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.guiTexture.pixelInset.width, guiObject.gameObject.guiTexture.pixelInset.height);	
	}
	
	void SetToActiveButton(GameObject gObject,string loadLevel)
	{
		loadLevelName=loadLevel;
		// The button shrinks by 0.02 and then returns to 0 after a 0.2-second delay. The second
		// tween's onComplete calls RequestToLoadLevel on this object, so the scene loads only
		// after the press animation has finished.
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", -0.02, "y", -0.02, "time", 0.1, "delay", 0.1, "easetype", "easeInOutQuart"));
		iTween.ScaleTo(gObject.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.1, "delay", 0.2, "easetype", "easeInOutQuart","onComplete", "RequestToLoadLevel","onCompleteTarget", gameObject));
	}
	
	private void RequestToLoadLevel()
	{
		// This loads whichever scene the last button press stored.
		Application.LoadLevel(loadLevelName);
	}
}
