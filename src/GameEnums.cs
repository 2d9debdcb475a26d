using UnityEngine;

/// <summary>
/// PlayerPrefs key names (each value equals its name) and the values the screens share.
/// </summary>
public class GameEnums {

	public const string ShownGameHelp = "ShownGameHelp";
	public const string unlockdGuns = "unlockdGuns";
	public const string currentGunActive = "currentGunActive";
	public const string moneyInTheBank = "moneyInTheBank";
	public const string TotalUnlockedEnvironments = "TotalUnlockedEnvironments";
	public const string environmentPurched = "environmentPurched";
	public const string savedWaveNumber_Scene1 = "savedWaveNumber_Scene1";
	public const string savedWaveNumber_Scene2 = "savedWaveNumber_Scene2";
	public const string savedWaveNumber_Scene3 = "savedWaveNumber_Scene3";
	public const string currentWaveNoScene1 = "currentWaveNoScene1";
	public const string currentWaveNoScene2 = "currentWaveNoScene2";
	public const string currentWaveNoScene3 = "currentWaveNoScene3";
	public const string isLoadGame = "isLoadGame";
	public const string SelectedSceneNoFromSelectLevelPage = "SelectedSceneNoFromSelectLevelPage";
	public const string playerHealth = "playerHealth";
	// OBMENOInApps and MenuPage use the literal "NoAds"; this is the same key.
	public const string NoAdsDone = "NoAds";

	// Step of the in-game help being shown (NewInGameHelp, Controller).
	public static int helpIndex;
	public static bool isBackButtonPressed;
	public static string prevScreen;
	public static bool isBackFromLevel;
	public static int menuPage_NativeCounter;
	public static int upgradePage_NativeCounter;
}
