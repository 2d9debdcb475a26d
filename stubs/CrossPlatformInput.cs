// Stand-in for the CrossPlatformInput on-screen joystick (Unity Standard Assets): the finger that
// touches down on the left half of the screen is the stick, and its offset from where it touched
// down, over a 100 px radius, gives the "Horizontal" and "Vertical" axes (-1..1).
using UnityEngine;

public static class CrossPlatformInput
{
	const float Radius = 100f;
	static int finger = -1;
	static Vector2 start;

	public static float GetAxis(string name)
	{
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			// A new touch on the left half takes the stick (also when it reuses the old finger id).
			if (touch.phase == TouchPhase.Began && touch.position.x < Screen.width / 2 && (finger < 0 || touch.fingerId == finger)) {
				finger = touch.fingerId;
				start = touch.position;
			}
			if (touch.fingerId != finger) continue;
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) break;
			Vector2 offset = touch.position - start;
			float value = name == "Horizontal" ? offset.x : name == "Vertical" ? offset.y : 0f;
			return Mathf.Clamp(value / Radius, -1f, 1f);
		}
		finger = -1;
		return 0f;
	}
}
