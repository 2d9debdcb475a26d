using UnityEngine;

public class mute {
	// True while PausePage has the sound switched off.
	public static bool mute1;
}
