/*
 * Draws the pause menu through OnGUI while isGamePaused is set, forcing Time.timeScale to 0 on
 * every such frame. Exit clears the pause and sets AreUSure's flag. Resume restores time. More
 * Games goes to the ads manager, and Sound toggles muting. Start sends an analytics hit, finds
 * AreUSure, finds the help object in LevelCity only, and asks the ads manager for a gameplay ad
 * when one exists.
 */
using UnityEngine;

public class PausePage : MonoBehaviour {
	
	public Texture Bg;
	public Texture Pause_Bg;
	
	public float x1;
	public float x2;
	
	public Texture Exit_Button;
	public Texture Resume_Button;
	public Texture MoreGames_Button;
	public Texture Sound_Button;
	public Texture Help_Button;
	public bool isGamePaused;
	
	private GameObject areUSureGameObject;
	
	private AreUSure r_u_Sure;
	private NewInGameHelp ingameHelp;
	
	void Start()
	{
		Analytics.gua.sendEventHit("balutm", "InGame", null, -1);
		r_u_Sure = GameObject.Find("AreUSure").GetComponent<AreUSure>();
		if(Application.loadedLevelName == "LevelCity")
			ingameHelp = GameObject.Find("InGameHelp").GetComponent<NewInGameHelp>();
	if(OBMENOAdsManager.Instance)
      {
        OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);		
      }
	}
	
	void OnGUI()
	{
		
		ScaleController.setGUIScale();
		
		GUI.depth = -5;
		// Nothing is drawn until some other code sets isGamePaused, which is what opens this menu.
		if(!isGamePaused)
		{
			return;
		}
		
		Time.timeScale = 0;
		GUI.DrawTexture(new Rect(0,0,1280, 800), Bg);
		GUI.BeginGroup(new Rect(0,289.48f,1280,800));
		GUI.DrawTexture(new Rect(0,0,1280,180), Pause_Bg, ScaleMode.ScaleToFit, true);
		
		// Button rects are relative to the group origin at y 289.48, and the else-if chain handles
		// at most one button per GUI event.
		if(GUI.Button(new Rect(447.96f,90.65f,67,37),Exit_Button, GUIStyle.none))
		{			
			r_u_Sure.isExitButtonClicked = true;
			// Unlike Resume, Exit leaves Time.timeScale at 0.
			isGamePaused = false;
		}
		else if(GUI.Button(new Rect(107.04f,90.65f,128,37),Resume_Button, GUIStyle.none))
		{			
			Time.timeScale = 1;			
			isGamePaused = false;
		}
		else if(GUI.Button(new Rect(970.12f,90.65f,211,36),MoreGames_Button, GUIStyle.none))
		{
			OBMENOAdsManager.Instance.ShowMoreGames();
		}
		else if(GUI.Button(new Rect(708.1f,90.65f,109,37),Sound_Button, GUIStyle.none))
		{
			Muter();
		}
		
		
		GUI.EndGroup();		
	}
	
	 /// <summary>
	 /// mute.mute1 and AudioListener.volume flip together, between 0 and 1.
	 /// </summary>
	 void Muter()
    {
       
        print ("setting p..");
        if (mute.mute1 == false)
        {
            print ("mute true....");
            mute.mute1 = true;
			AudioListener.volume=0;
        }
        else
        {
            mute.mute1 = false;
			print ("mute false....");
			AudioListener.volume=1;
			
        }

    }

}
