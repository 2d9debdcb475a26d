using UnityEngine;

public class Loading {
	// The scene the Loading screen opens once its bar is full (set by UpgradePage).
	public static string levelName;
}
