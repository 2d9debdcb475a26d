/*
 * Keeps one LevelController reachable through a static property that looks it up on first use. On
 * Start it plays the attached audio and loads two counts from PlayerPrefs into public fields.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
	public int totalUnlocked = 0;
	[HideInInspector]
	public int LevelsPurchased = 0;
	
	
	
	private string levelName;
	private int currentIndex=0;
	private string loadLevelName;
	
	public int imageIndex = -1;
	
	
	private static LevelController _instance = null;
	
	
	// ------------------------------------------------
	// SharedInstance
	// ------------------------------------------------	
	public static LevelController SharedInstance{
		get{
			if(_instance == null){
				// The result is cached. If the scene holds no LevelController, this stays null and
				// the search runs again on every access.
				_instance = FindObjectOfType(typeof(LevelController)) as LevelController;
				
			}
			return _instance;
		}		
	} 

	void Start () {
		transform.GetComponent<AudioSource>().Play();
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a fresh install starts
		// with both counts at 0.
		totalUnlocked=PlayerPrefs.GetInt(GameEnums.TotalUnlockedEnvironments);
		LevelsPurchased=PlayerPrefs.GetInt(GameEnums.environmentPurched);
	}
	
	void Update(){
		if(Input.GetMouseButtonUp(0)){
		}
	}
	
	void OnGUI(){
		GUI.depth=-1;
	}
}
