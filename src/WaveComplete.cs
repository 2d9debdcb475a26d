/*
 * Draws the wave-complete panel with immediate-mode GUI, but only while GameStateHandler reports a
 * win and the public isWaveCompleteShown flag is true. Start reads the selected scene and that
 * scene's current and saved wave numbers from PlayerPrefs, and zeroes the shared kill counters.
 * Pressing OK advances or resets the stored wave progress for that scene and may unlock the next
 * environment. It then loads MenuPage or UpgradePage, or shows the gun upgrade page in place. The
 * statistics labels read the shared GameStateHandler counters on every OnGUI call.
 */
using UnityEngine;


/// <summary>
/// Class used for showing the wave completed page.
/// </summary>
public class WaveComplete : MonoBehaviour {
  public Texture Bg = null;
  public GUIStyle Ok_Button_Guistyle;
  public Texture Ok_Button = null;
  public Texture Share_Button = null;
	//x1 &  x2 are used for the horizontal movement
	public float x1 = 0;
	public float x2 = 0;
	
	//Y1 & Y2 are used for the vertical movement
	public float Y1 = 0;
	public float Y2 = 0;
	public Texture Mission_Stats;
	public Texture Wave_Rewards;
	public Texture blackBg;
	public GUIStyle guiStyle1;
	public GUIStyle guiStyle2;
	public GUIStyle guiStyleMoneyInThebank;
	private int waveNo;
  private int HeadShots;
  private int specialZombiesKilled;
  private int zombiesKilled;
  private int moneyInTheBank;
	/// <summary>
	/// Start overwrites this value; only 1, 2 and 3 are handled, and any other value leaves waveNo
	/// at 0 and savedWaveNumber at 1.
	/// </summary>
	int selectedScene = 1;

	int savedWaveNumber =1;
  //Used for showing the gun upgrade page after completing wave no 2
  private GameObject gunUpgradePage;
  public bool isWaveCompleteShown = false;
  
	/// <summary>
	/// Set when the last wave of a scene is cleared, so the OK handler does not follow the MenuPage
	/// load with an UpgradePage load.
	/// </summary>
	private	bool environmentUnlocked = false;

  /// <summary>
  /// Unity Start Method.
  /// </summary>
	void Start() {
	isWaveCompleteShown = false;
	selectedScene = PlayerPrefs.GetInt(GameEnums.SelectedSceneNoFromSelectLevelPage);

	if(selectedScene == 1)
		{
		  waveNo = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene1);
			savedWaveNumber = PlayerPrefs.GetInt(GameEnums.savedWaveNumber_Scene1);
			// GameObject.Find only returns active objects, so the page is found before it is
			// deactivated; in scenes 2 and 3 it stays null and is only used under the scene 1
			// check.
			gunUpgradePage = GameObject.Find("GunUpgradePage");
			gunUpgradePage.SetActive(false);
		}
		else if(selectedScene == 2)
		{
		  waveNo = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene2);
			savedWaveNumber = PlayerPrefs.GetInt(GameEnums.savedWaveNumber_Scene2);
		}
		else if(selectedScene ==3)
		{
		  waveNo = PlayerPrefs.GetInt(GameEnums.currentWaveNoScene3); 
			savedWaveNumber = PlayerPrefs.GetInt(GameEnums.savedWaveNumber_Scene3);
		}

   // Zeroed here so the panel shows counts for this wave only.
   GameStateHandler.SharedInstance.noOfZombiesKilled = 0;
   GameStateHandler.SharedInstance.specialZombiesKilled = 0;
   GameStateHandler.SharedInstance.headShots = 0;
	}

  /// <summary>
  /// Unity OnGUI method.
  /// </summary>
	void OnGUI(){

    ScaleController.setGUIScale();

    GUI.depth = -5;
    if (GameStateHandler.SharedInstance.PlayerWin == false)
    {
      return;
    }
	if (!isWaveCompleteShown)
	{
	  // Cleared while the panel is hidden, so the next showing starts without an unlock pending.
	  environmentUnlocked = false;
	  return;
	}
    GUI.DrawTexture (new Rect (0, 0, 1280, 800), blackBg);
	// The group origin follows the tweened btnRect[0], so the whole panel moves with it; every
	// later rect is relative to this group.
	GUI.BeginGroup(new Rect (LeanTweenManager.SharedInstance.btnRect[0].rect.x, LeanTweenManager.SharedInstance.btnRect[0].rect.y, 973f, 700));
    GUI.DrawTexture (new Rect (0, 0, 973f, 573f), Bg, ScaleMode.StretchToFill,true);
		GUI.DrawTexture (new Rect (421.31f, 314.29f, 524f, 195f), Mission_Stats, ScaleMode.StretchToFill,true);
	 
	 GUI.DrawTexture (new Rect (421.31f, 82.30f, 524f, 265f), Wave_Rewards, ScaleMode.StretchToFill,true);
	
	if(GUI.Button(new Rect(433f, 517.87f, 158f, 53f), string.Empty,Ok_Button_Guistyle))
		{
			Time.timeScale = 1.0f;
			PlayerPrefs.SetInt(GameEnums.isLoadGame,1);

		  if(selectedScene == 1)
		    {
			    // Example: with 10 scene 1 waves and waveNo 10, the second environment is unlocked
			    // and the game returns to the menu.
			    if(waveNo == GameStateHandler.SharedInstance.GetScene1Waves().Length)
			        {
				        PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments,2);
			          environmentUnlocked = true;
				        Application.LoadLevel("MenuPage");
			        }
		      else
		        {
		          PlayerPrefs.SetInt(GameEnums.currentWaveNoScene1,waveNo+1);
			        // Example: waveNo 3 with saved 3 stores saved 4 and current 4; replaying wave
			        // 2 with saved 5 stores current 3 and leaves saved at 5.
			        if(waveNo>= savedWaveNumber)
			          {
				          PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene1, savedWaveNumber + 1); 
				          PlayerPrefs.SetInt(GameEnums.currentWaveNoScene1, savedWaveNumber + 1 ); 
			          }
              }
			    // A wave number at or past the wave count resets both stored values to the first wave.
			    if(waveNo >=GameStateHandler.SharedInstance.GetScene1Waves().Length)
			      {
				      PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene1, 1); 
				      PlayerPrefs.SetInt(GameEnums.currentWaveNoScene1, 1); 
			      }
		    }
		  else if(selectedScene == 2)
		    {
              // In scenes 2 and 3, replaying an earlier wave leaves both stored wave values
              // unchanged.
              if (waveNo >= savedWaveNumber)
              {
				if(waveNo == GameStateHandler.SharedInstance.GetScene2Waves().Length)
					{
				        PlayerPrefs.SetInt(GameEnums.TotalUnlockedEnvironments,3);
						environmentUnlocked = true;
						Application.LoadLevel("MenuPage");
					}
				else
					{
						PlayerPrefs.SetInt(GameEnums.currentWaveNoScene2,waveNo+1);
						if(waveNo >=savedWaveNumber)
							{
								PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene2, savedWaveNumber + 1); 
								PlayerPrefs.SetInt(GameEnums.currentWaveNoScene2, savedWaveNumber + 1 ); 
							}
						if(waveNo >=GameStateHandler.SharedInstance.GetScene2Waves().Length)
							{
					        	PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene2, 1); 
					        	PlayerPrefs.SetInt(GameEnums.currentWaveNoScene2, 1); 
							}
					}
                       }
		    }
		  else if(selectedScene == 3)
		    {
            if (waveNo >= savedWaveNumber)
				{
					// Clearing the last scene 3 wave writes no TotalUnlockedEnvironments value.
					if(waveNo == GameStateHandler.SharedInstance.GetScene3Waves().Length)
						{
							environmentUnlocked = true;
							Application.LoadLevel("MenuPage");
						}
					else
						{
							PlayerPrefs.SetInt(GameEnums.currentWaveNoScene3,waveNo+1);
							if(waveNo >=savedWaveNumber && waveNo <GameStateHandler.SharedInstance.GetScene3Waves().Length)
								{
									PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene3, savedWaveNumber + 1); 
									PlayerPrefs.SetInt(GameEnums.currentWaveNoScene3, savedWaveNumber + 1 ); 
								}
							if(waveNo >=GameStateHandler.SharedInstance.GetScene3Waves().Length)
							  {
					            PlayerPrefs.SetInt(GameEnums.savedWaveNumber_Scene3, 1); 
					            PlayerPrefs.SetInt(GameEnums.currentWaveNoScene3, 1); 
							  }
						}
				}
		    }
      // After wave 2 of scene 1, with fewer than 3 unlocked guns, the upgrade page is shown and
      // this panel is hidden without loading a scene.
      if (selectedScene == 1 && waveNo == 2 && PlayerPrefs.GetInt(GameEnums.unlockdGuns) < 3)
          {
		     gunUpgradePage.SetActive(true);
		     isWaveCompleteShown = false;
		    }
		else if(!environmentUnlocked)
			 {
				GameEnums.isBackFromLevel = true;
				Application.LoadLevel("UpgradePage");
			}
		}
    if (GUI.Button(new Rect(768.5f, 524.38f, 163f, 42f), Share_Button, GUIStyle.none))
    {
		Debug.Log("Share_Button");
		OBMENOAdsManager.Instance.Share();
    }
      // Copied on every OnGUI call, so the labels show the current shared counts.
      HeadShots = GameStateHandler.SharedInstance.headShots;
      specialZombiesKilled = GameStateHandler.SharedInstance.specialZombiesKilled;
      zombiesKilled = GameStateHandler.SharedInstance.noOfZombiesKilled;
      moneyInTheBank = GameStateHandler.SharedInstance.moneyInTheBank;

      // The 1000-wide rects leave room so the numbers are not clipped; positions are relative to
      // the panel group.
      GUI.Label(new Rect(531.6f, 133.91f, 1000f, 1000f), waveNo.ToString(), guiStyle2);
      GUI.Label(new Rect(856.2f, 399.35f, 1000f, 1000f), specialZombiesKilled.ToString(), guiStyle1);
      GUI.Label(new Rect(856.2f, 349.57f, 1000f, 1000f), zombiesKilled.ToString(), guiStyle1);
      GUI.Label(new Rect(856.2f, 449.83f, 1000f, 1000f), HeadShots.ToString(), guiStyle1);
      GUI.Label(new Rect(653.66f, 257.8f, 1000f, 1000f), moneyInTheBank.ToString(), guiStyleMoneyInThebank);

	GUI.EndGroup();
	}
}
