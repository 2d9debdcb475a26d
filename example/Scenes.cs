// The example's scene builders: each scene gets just the objects its scripts look up or are given
// in the inspector, with blank placeholder textures (named after what they show) and the
// inspector values they need.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
			case "TitlePage": TitlePage(); break;
			case "MenuPage": MenuPage(); break;
			case "SettingPage": SettingPage(); break;
			case "HelpPage": HelpPage(); break;
			case "Store": Store(); break;
			case "LevelSelectPage": LevelSelectPage(); break;
			case "UpgradePage": UpgradePage(); break;
			case "Loading": Loading(); break;
			case "LevelCity": case "LevelStadium": case "LevelDesert": Arena(name); break;
			default: Console.WriteLine("no such scene " + name); break;
		}
	}

	// The billing and ads objects the example keeps alive across scenes.
	public static void Services()
	{
		OBMENOInApps inApps = Add<OBMENOInApps>("OBMENOInApps");
		inApps.allSkus = new[] { "noads", "unlockallguns", "unlockalllevels", "coins30000", "coins75000", "coins125000", "coins420000", "coins700000", "coins1500000", "specialoffer1", "specialoffer2" };
		UnityEngine.Object.DontDestroyOnLoad(inApps);
		UnityEngine.Object.DontDestroyOnLoad(Add<OBMENOAdsManager>("OBMENOAdsManager"));
	}

	static void TitlePage()
	{
		Gui("Text", 0.3f, 0.55f, 512, 128);
		Gui("NewGame_Btn", 0.4f, 0.35f, 256, 80);
		Gui("LoadGame_Btn", 0.4f, 0.2f, 256, 80);
		Add<TitlePage>("TitlePage").buttonSound = Sound("button");
	}

	// A new object with one component.
	static T Add<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	// A GUITexture object: its bottom-left corner at viewport (x, y), w by h pixels of the
	// 1280x800 layout.
	static GUITexture Gui(string name, float x, float y, float w, float h, string texture = null)
	{
		GUITexture g = Add<GUITexture>(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.localScale = Vector3.zero;
		g.texture = new Texture(texture ?? name);
		g.pixelInset = new Rect(0, 0, w, h);
		return g;
	}

	static Texture Tex(string name) { return new Texture(name); }

	static GUIStyle Style(string name)
	{
		GUIStyle s = new GUIStyle();
		s.name = name;
		return s;
	}

	static AudioClip Sound(string name) { return new AudioClip(name, 1); }
}
