using UnityEngine;

/// <summary>
/// The GUI is laid out for 1280x800; these map that layout to the real screen.
/// </summary>
public class ScaleController {

	private static Vector3 scale;

	public static void setGUIScale () {
		scale = new Vector3((float)Screen.width / 1280, (float)Screen.height / 800, 1);
		GUI.matrix = Matrix4x4.Scale(scale);
	}

	public static Rect scaledRect (float x, float y, float width, float height) {
		return new Rect(x * Screen.width / 1280f, y * Screen.height / 800f,
			width * Screen.width / 1280f, height * Screen.height / 800f);
	}

	public static Rect scaledRect (Rect rect) {
		return scaledRect(rect.x, rect.y, rect.width, rect.height);
	}
}
