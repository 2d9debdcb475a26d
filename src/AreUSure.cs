using System.Collections;
using UnityEngine;

/// <summary>
/// The confirm-exit panel PausePage opens. Yes leaves for the menu; No goes back to the pause
/// menu.
/// </summary>
public class AreUSure : MonoBehaviour {

	public Texture Bg;
	public Texture Yes_Button;
	public Texture No_Button;

	public bool isExitButtonClicked = false;

	private bool isShown = false;
	private PausePage pausePage;

	void Start () {
		pausePage = GameObject.Find("PausePage").GetComponent<PausePage>();
	}

	void OnGUI () {
		ScaleController.setGUIScale();
		// In front of PausePage (-5).
		GUI.depth = -6;
		if(!isExitButtonClicked)
		{
			isShown = false;
			return;
		}
		if(!isShown)
		{
			// First frame: slide the panel in (btnRect[5]).
			isShown = true;
			LeanTweenManager.SharedInstance.setCurrentTween(LEANTWEEN_STATES.SHOW_ARE_YOU_SURE_SCREEN, false);
		}

		GUI.BeginGroup(new Rect(LeanTweenManager.SharedInstance.btnRect[5].rect.x, LeanTweenManager.SharedInstance.btnRect[5].rect.y, 684, 260));
		GUI.DrawTexture(new Rect(0, 0, 684, 260), Bg);

		if(GUI.Button(new Rect(120, 170, 160, 60), Yes_Button, GUIStyle.none))
		{
			Time.timeScale = 1;
			Application.LoadLevel("MenuPage");
		}
		else if(GUI.Button(new Rect(404, 170, 160, 60), No_Button, GUIStyle.none))
		{
			isExitButtonClicked = false;
			isShown = false;
			LeanTweenManager.SharedInstance.setCurrentTween(LEANTWEEN_STATES.DISABLE_ARE_YOU_SURE_SCREEN, false);
			StartCoroutine(CancelQueuedPause());
			pausePage.isGamePaused = true;
		}

		GUI.EndGroup();
	}

	// The slide-in's end queues a pause 2 s on, also when No came before it ended; without this it
	// would freeze play again after the player resumes.
	IEnumerator CancelQueuedPause () {
		while(!LeanTweenManager.SharedInstance.IsInvoking("Delay"))
			yield return null;
		LeanTweenManager.SharedInstance.CancelInvoke("Delay");
	}
}
