// Scene builder of the three arenas.
using UnityEngine;

public static partial class Scenes
{
	static void Arena(string name) { }
}
