using UnityEngine;


/// <summary>
/// Used for showing the wave failed page.
/// </summary>
public class WaveFailed : MonoBehaviour {
	public Texture Bg;
	public Texture Ok_Btn;
	public Texture blackBg;
	private AudioSource audioSource;

  public GUIStyle Ok_Button_Guistyle;
	
   //x1 &  x2 are used for the horizontal movement
    public float x1 = 0;
    public float x2 = 0;
	/// <summary>
	/// Unity Start Method.
	/// </summary>
	void Start () {
	    // An AudioSource on this same object is required; OnGUI uses it without a null check.
	    audioSource = gameObject.GetComponent<AudioSource>();
	}

  /// <summary>
  /// Unity OnGUI method.
  /// </summary>
   void OnGUI(){

    ScaleController.setGUIScale();

    GUI.depth = -5;
    if (GameStateHandler.SharedInstance.LevelFailed == false)
    {
      return;
    }

	// The sound restarts whenever it finishes while the level stays failed, and the camera's music
	// is switched off each time first.
	if (!audioSource.isPlaying)
	{
	    //When audio clip is not playing we are switching off the background music.
	    Camera.main.GetComponent<AudioSource>().enabled = false;
	    audioSource.Play();
	}


    GUI.DrawTexture(new Rect(0, 0, 1280, 800), blackBg);


		GUI.BeginGroup(new Rect (LeanTweenManager.SharedInstance.btnRect[1].rect.x, LeanTweenManager.SharedInstance.btnRect[1].rect.y, 973, 573));
		GUI.DrawTexture (new Rect (0, 0, 973, 573), Bg,ScaleMode.StretchToFill,true);
	 
	  if(GUI.Button(new Rect(412.41f, 371.39f, 141f, 40f), string.Empty,Ok_Button_Guistyle))
			{
			    MovingControlls("Ok_Btn");
			}
		GUI.EndGroup();
	}

  /// <summary>
  /// Navigation on button click.
  /// </summary>
    void MovingControlls(string buttonClicked)
    {
        if (buttonClicked == "Ok_Btn")
        {
            // The time scale carries over into the next scene, so it is restored before loading.
            Time.timeScale = 1;

			GameEnums.isBackFromLevel = true;
            Application.LoadLevel("UpgradePage");
        }
    }
}
