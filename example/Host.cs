// The example host does the engine's part: it builds each scene's objects, runs frames, feeds taps
// and touches in screen pixels from the top-left of the 1280x800 screen, and prints what the
// screen shows.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Installs the scene builder before the first Load, so the starting scene is also announced
	/// with a "Scene" line and built through Scenes.Build. Services runs before that Load, so the
	/// billing and ads objects exist when the first scene starts. The random seed is fixed at 1 so
	/// that repeated runs give the same results.
	/// </summary>
	public static void Start(string scene, string prefsPath)
	{
		Engine.Reset();
		UnityEngine.Random.seed = 1;
		PlayerPrefs.path = prefsPath;
		Engine.sceneBuilder = name => { Console.WriteLine("Scene " + name); Scenes.Build(name); };
		Scenes.Services();
		Engine.Load(scene);
	}

	// Runs one command; false on quit.
	public static bool Run(string line)
	{
		// Splits the line on spaces and drops empty pieces. A blank line or a line starting with #
		// returns before the echo, so it leaves no trace in the output.
		string[] a = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return true;
		Console.WriteLine("> " + line.Trim());
		switch (a[0])
		{
			case "frames": Frames(int.Parse(a[1])); break;
			case "click": Click(At(a[1], a[2])); break;
			case "drag":
				Vector2 from = At(a[1], a[2]), to = At(a[3], a[4]);
				Input.MouseDown(from);
				Engine.Frame();
				// Five evenly spaced moves follow the press, each with its own frame. For example,
				// a drag from x 0 to x 100 passes 20, 40, 60, 80 and 100, so the whole drag takes
				// seven frames.
				for (int i = 1; i <= 5; i++) { Input.MouseMove(from + (to - from) * (i / 5f)); Engine.Frame(); }
				Input.MouseUp(to);
				Engine.Frame();
				break;
			case "tap":
				GameObject go = GameObject.Find(a[1]);
				if (go == null || go.guiTexture == null) { Console.WriteLine("no GUITexture " + a[1]); break; }
				Rect r = go.guiTexture.GetScreenRect();
				// GetScreenRect is already in bottom-up screen pixels, so its centre goes straight
				// to Click without the y flip that At applies.
				Click(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
				break;
			// The touch commands take the finger id first and then x and y, and each one runs a
			// single frame.
			case "touch": Input.TouchDown(int.Parse(a[1]), At(a[2], a[3])); Engine.Frame(); break;
			case "move": Input.TouchMove(int.Parse(a[1]), At(a[2], a[3])); Engine.Frame(); break;
			case "lift": Input.TouchUp(int.Parse(a[1])); Engine.Frame(); break;
			// Sets the dialog's answer without running a frame; scripts see it on the next frames
			// command or input.
			case "answer": MobileNativeDialog.Answer(a[1] == "yes"); break;
			case "show": Show(); break;
			case "prefs": Console.WriteLine(PlayerPrefs.Dump()); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command " + a[0]); break;
		}
		return true;
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }

	/// <summary>
	/// Commands count y from the top and the screen counts it from the bottom. On the 800-high
	/// screen, y 100 becomes 700.
	/// </summary>
	static Vector2 At(string x, string y) { return new Vector2(float.Parse(x), Screen.height - float.Parse(y)); }

	static void Click(Vector2 p)
	{
		// Press and release each get their own frame, so scripts see the press and the release on
		// separate frames.
		Input.MouseDown(p);
		Engine.Frame();
		Input.MouseUp(p);
		Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy && o.guiTexture))
		{
			GUITexture g = go.guiTexture;
			Rect r = g.GetScreenRect();
			// Flips the rect back to a top-left origin for printing: a strip at y 0 that is 96
			// high prints at y 704.
			r.y = Screen.height - r.y - r.height;
			Console.WriteLine("GUITexture " + go.name + " " + (g.texture ? g.texture.name : "(none)") + " " + r + " alpha " + g.color.a.ToString("0.##"));
		}
		// The 3D world: what has a camera, a collider, an animation, a rigidbody or a sprite.
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy && (o.GetComponent<Camera>() || o.collider || o.animation || o.rigidbody || o.GetComponent<SpriteRenderer>())))
			Console.WriteLine("Object " + go.name + " " + go.transform.position + " yaw " + go.transform.eulerAngles.y.ToString("0.#") + " scale " + go.transform.localScale
				+ (go.GetComponent<Camera>() ? " fov " + go.GetComponent<Camera>().fieldOfView : "") + (go.rigidbody ? " rigidbody" : "")
				+ (go.animation && go.animation.playing != null ? " playing " + go.animation.playing : ""));
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy && o.audio && o.audio.isPlaying))
			Console.WriteLine("Sound " + go.name + " " + go.audio.clip.name);
		foreach (string d in GUI.drawn) Console.WriteLine(d);
	}
}
