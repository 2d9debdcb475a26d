using UnityEngine;

/// <summary>
/// The gun upgrade page WaveComplete shows over LevelCity after wave 2 with fewer than 3 guns.
/// Tapping it opens the weapon upgrade screen, as OK does after the other waves.
/// </summary>
public class GunUpgradePage : MonoBehaviour {

	void Update () {
		if(Input.GetMouseButtonDown(0) && guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			// The wave panel's queued pause may have frozen play under the page.
			Time.timeScale = 1;
			GameEnums.isBackFromLevel = true;
			Application.LoadLevel("UpgradePage");
		}
	}
}
