// Scene builders of level select, weapon upgrade and loading.
using UnityEngine;

public static partial class Scenes
{
	static void LevelSelectPage() { }
	static void UpgradePage() { }
	static void Loading() { }
}
