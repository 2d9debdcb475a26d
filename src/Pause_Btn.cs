using UnityEngine;

public class Pause_Btn : MonoBehaviour {

	private PausePage pausePage;

	public Texture Pause_Button;

	// Use this for initialization
	void Start () {
		// Needs a GameObject named "PausePage" carrying PausePage.
		pausePage = GameObject.Find("PausePage").GetComponent<PausePage>();
	}

	void OnGUI () {
		ScaleController.setGUIScale ();
		GUI.depth = -2;
		// Pauses only when timeScale is exactly 1.
		if (GUI.Button (new Rect (10.21f, 4.53f, 64, 64), Pause_Button, GUIStyle.none)) {

			//Can't pause the game if it's already paused!
			if(Time.timeScale == 1){
					//Pause the game
				Time.timeScale = 0;
				pausePage.isGamePaused = true;
			}



		}
	}
}
