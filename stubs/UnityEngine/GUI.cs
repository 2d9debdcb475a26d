// Stand-in for the Unity engine: immediate-mode GUI and GUITexture. GUI.Button returns true on the
// frame the mouse is released inside its rect, when the press also began inside it (both through
// GUI.matrix and the open groups, which also clip), while GUI.enabled. What each frame drew is
// kept in GUI.drawn for the host to show.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get { GUIStyle s = new GUIStyle(); s.name = "none"; return s; } }
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;
		public static GUISkin skin;
		public static bool enabled = true;
		// What the last frame drew, one line each, in screen pixels from the top-left.
		public static List<string> drawn = new List<string>();
		static List<Rect> groups = new List<Rect>();

		// Each OnGUI starts with a fresh GUI state, as in Unity.
		internal static void BeginOnGUI()
		{
			matrix = Matrix4x4.identity;
			enabled = true;
			skin = null;
			groups.Clear();
		}

		public static void BeginGroup(Rect position) { groups.Add(Place(position)); }
		public static void EndGroup() { groups.RemoveAt(groups.Count - 1); }

		public static void Label(Rect position, string text, GUIStyle style) { Record("Label '" + text + "' " + style.name, Place(position)); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture " + Named(image), Place(position)); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Pressed(style.name + (text == "" ? "" : " '" + text + "'"), Place(position)); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Pressed(Named(image), Place(position)); }

		static string Named(Texture t) { return t ? t.name : "(none)"; }

		// The rect within the open groups, in unscaled GUI units.
		static Rect Place(Rect r)
		{
			if (groups.Count > 0) { r.x += groups[groups.Count - 1].x; r.y += groups[groups.Count - 1].y; }
			return r;
		}

		static bool Pressed(string what, Rect r)
		{
			Record("Button " + what + (enabled ? "" : " (disabled)"), r);
			return enabled && Input.GetMouseButtonUp(0) && Inside(Input.mousePosition, r) && Inside(Input.mouseDownPosition, r);
		}

		static bool Inside(Vector3 mouse, Rect r)
		{
			Vector2 p = new Vector2(mouse.x / matrix.m00, (Screen.height - mouse.y) / matrix.m11);
			foreach (Rect g in groups) if (!g.Contains(p)) return false;
			return r.Contains(p);
		}

		static void Record(string what, Rect r)
		{
			foreach (Rect g in groups)
			{
				float x2 = System.Math.Min(r.x + r.width, g.x + g.width), y2 = System.Math.Min(r.y + r.height, g.y + g.height);
				r.x = System.Math.Max(r.x, g.x); r.y = System.Math.Max(r.y, g.y);
				r.width = System.Math.Max(0, x2 - r.x); r.height = System.Math.Max(0, y2 - r.y);
			}
			drawn.Add(what + " " + new Rect(r.x * matrix.m00, r.y * matrix.m11, r.width * matrix.m00, r.height * matrix.m11));
		}
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Screen pixels from the bottom-left: the viewport position and scale of the transform,
		// plus the pixel inset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y, s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}
}
