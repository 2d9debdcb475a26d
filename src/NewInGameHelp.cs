using UnityEngine;

/// <summary>
/// The hints shown on the first play of LevelCity, one after another. Each hint (a FadeMeOut)
/// reports back when it has faded; after the last one play starts.
/// </summary>
public class NewInGameHelp : MonoBehaviour {

	// In order: first hint, Move, Zoom, Shoot, Reload, GunChange (Controller unlocks each
	// control on its own step).
	public GameObject[] hints;

	void Start () {
		if(PlayerPrefs.GetInt(GameEnums.ShownGameHelp) == 1) return;
		GameEnums.helpIndex = 0;
		ShowHint();
	}

	void ShowHint () {
		GameObject hint = Instantiate(hints[GameEnums.helpIndex]) as GameObject;
		// The first hint fades by itself; the others wait for a tap on their control.
		if(GameEnums.helpIndex > 0)
			hint.GetComponent<FadeMeOut>().clickable = true;
	}

	public void FadeOutComplete () {
		GameEnums.helpIndex++;
		if(GameEnums.helpIndex < hints.Length)
		{
			ShowHint();
			return;
		}
		PlayerPrefs.SetInt(GameEnums.ShownGameHelp, 1);
		Controller.Instance.isInHelp = 1;
	}
}
