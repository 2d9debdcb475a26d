// Stand-in for the Unity engine: Input (mouse and touches fed by the host; as on a phone, the
// first touch also drives the mouse), Screen and Time (a frame is 1/60 s of game time times
// timeScale).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// Where the mouse last went down (GUI.Button needs the press inside it too).
		internal static Vector3 mouseDownPosition;
		public static bool multiTouchEnabled;
		static bool held, down, up;
		static int mouseFinger = -1;
		static List<Touch> fingers = new List<Touch>();

		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false, while Unity reports them.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		public static int touchCount { get { return fingers.Count; } }
		public static Touch[] touches { get { return fingers.ToArray(); } }
		public static Touch GetTouch(int index) { return fingers[index]; }

		// Fed by the host before a frame.
		public static void MouseDown(Vector2 position) { mousePosition = mouseDownPosition = position; held = down = true; }
		public static void MouseMove(Vector2 position) { mousePosition = position; }
		public static void MouseUp(Vector2 position) { mousePosition = position; held = false; up = true; }

		/// <summary>
		/// multiTouchEnabled is never read, so every finger is listed even when it is false, while
		/// Unity then reports a single touch.
		/// </summary>
		public static void TouchDown(int finger, Vector2 position)
		{
			if (fingers.Count == 0) { mouseFinger = finger; MouseDown(position); }
			Touch t = new Touch();
			t.fingerId = finger;
			t.position = position;
			t.phase = TouchPhase.Began;
			fingers.Add(t);
		}

		public static void TouchMove(int finger, Vector2 position)
		{
			int i = fingers.FindIndex(f => f.fingerId == finger);
			if (i < 0) return;
			Touch t = fingers[i];
			t.deltaPosition = position - t.position;
			t.position = position;
			t.phase = TouchPhase.Moved;
			fingers[i] = t;
			if (finger == mouseFinger) MouseMove(position);
		}

		public static void TouchUp(int finger)
		{
			int i = fingers.FindIndex(f => f.fingerId == finger);
			if (i < 0) return;
			Touch t = fingers[i];
			t.deltaPosition = Vector2.zero;
			t.phase = TouchPhase.Ended;
			fingers[i] = t;
			if (finger == mouseFinger) { MouseUp(t.position); mouseFinger = -1; }
		}

		internal static void Clear() { fingers.Clear(); held = false; mouseFinger = -1; EndFrame(); }

		internal static void EndFrame()
		{
			down = up = false;
			fingers.RemoveAll(f => f.phase == TouchPhase.Ended);
			for (int i = 0; i < fingers.Count; i++)
			{
				Touch t = fingers[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				fingers[i] = t;
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed, while Unity reports the real screen.
		/// </summary>
		public static int width = 1280, height = 800;
		public static bool showCursor, lockCursor;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// This is not smoothed, unlike in Unity.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		/// <summary>
		/// This advances 1/60 s per frame, not with the wall clock as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; private set; }

		internal static void Tick()
		{
			deltaTime = timeScale / 60f;
			time += deltaTime;
			realtimeSinceStartup += 1 / 60f;
		}

		internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; timeScale = 1; }
	}
}
