/*
 * Shows a loading bar driven by an eased progress value and loads Loading.levelName once the bar
 * is nearly full and that level has finished streaming. Update advances progress, and OnGUI draws
 * an empty bar with a filled bar clipped to progress.
 */
using UnityEngine;

public class LoadingHandler : MonoBehaviour {
	public GUITexture LoadingBG;
	private float 	 progress 		= 0.0f;
	float 			 endProgress;
	public GUIStyle  fontStyle;
	public Texture[] LoadingBar;
	[HideInInspector]
	public int 		 xpos, ypos, zpos, apos;
	public int		 x1, x2;
	public static int levelnumber;
	int 			 proStatus;
		
	
	void Start(){
		proStatus = 0;
		endProgress = 1;
		LoadingBG.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		fontStyle.fontSize = 20;
		fontStyle.normal.textColor = Color.white;
        fontStyle.fontStyle = FontStyle.Bold;
	}
	
	void ChangeScene(){
		if(Application.GetStreamProgressForLevel(Loading.levelName) == 1)
		Application.LoadLevel(Loading.levelName);
	}

	void Update () {
	// Each frame closes a Time.deltaTime*0.8 share of the gap to 1. At 60 fps that is about 1.3 %,
	// so reaching 0.995 takes roughly 400 frames, about 6.6 s.
	progress = Mathf.Lerp(progress,endProgress,Time.deltaTime * 0.8f);
	proStatus = Mathf.RoundToInt(progress * 100);
		// RoundToInt gives 100 from progress 0.995 on. ChangeScene is retried every frame until
		// streaming reports 1.
		if(proStatus > 99)
		{
				ChangeScene();
				
		}
	}
	
	private static Vector3 scale;
	
	void OnGUI(){
		if(LoadingBar[0] == null) return;
		
		setGUIScale();
		GUI.DrawTexture(new Rect(xpos, ypos, 256, 8), LoadingBar[0]);
		// The group's width is 256*progress, so it clips the full-width filled texture down to the
		// loaded fraction.
		GUI.BeginGroup(new Rect(xpos,ypos,256 * progress,16));
		
		GUI.DrawTexture(new Rect(0,0 ,256 ,8),LoadingBar[1]);
		GUI.EndGroup();
	}
	
	
	
	public static void setGUIScale()
    {
        // Layout is authored for 1280x800. On a 640x400 screen both factors are 0.5, so every rect
        // is halved.
        scale = new Vector3((float)Screen.width / 1280, (float)Screen.height / 800, 1);

        GUI.matrix = Matrix4x4.Scale(scale);
    }

}
