// Scene builders of the menu screens.
using UnityEngine;

public static partial class Scenes
{
	static void MenuPage() { }
	static void SettingPage() { }
	static void HelpPage() { }
	static void Store() { }
}
