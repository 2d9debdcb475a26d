// Stand-in for the Unity engine: the player loop. The host calls Frame() once per 1/60 s frame;
// it sends Start, OnEnable, FixedUpdate, Update, OnGUI and the trigger messages by reflection,
// runs Invoke calls and coroutines, destroys at the end of the frame and loads the next scene
// through the host's scene builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		// Builds the named scene's objects; set by the host.
		public static Action<string> sceneBuilder;
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Call> invokes = new List<Call>();
		static List<Routine> routines = new List<Routine>();
		internal static string levelToLoad;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Call
		{
			public MonoBehaviour target; public string method; public float due;
			public Call(MonoBehaviour target, string method, float due) { this.target = target; this.method = method; this.due = due; }
		}

		internal class Routine
		{
			public MonoBehaviour owner; public IEnumerator body; public bool atEndOfFrame;
			public Routine(MonoBehaviour owner, IEnumerator body) { this.owner = owner; this.body = body; }
		}

		public static void Frame()
		{
			Time.Tick();
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all)
			{
				if (b.started || !Live(b)) continue;
				b.started = true;
				if (!b.awake) { b.awake = true; Send(b, "OnEnable", null); }
				Send(b, "Start", null);
			}
			if (Time.timeScale > 0)
			{
				foreach (MonoBehaviour b in all) if (b.started && Live(b)) Send(b, "FixedUpdate", null);
				Physics.Step();
			}
			foreach (MonoBehaviour b in all) if (b.started && Live(b)) Send(b, "Update", null);
			foreach (Call c in invokes.ToArray())
			{
				if (c.due > Time.time) continue;
				invokes.Remove(c);
				if (c.target) Send(c.target, c.method, null);
			}
			RunRoutines(false);
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) c.Tick();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started || !Live(b)) continue;
				GUI.BeginOnGUI();
				Send(b, "OnGUI", null);
			}
			RunRoutines(true);
			foreach (Object o in destroyQueue.ToArray()) Kill(o);
			destroyQueue.Clear();
			if (levelToLoad != null) Load(levelToLoad);
			Input.EndFrame();
		}

		// Destroys every object not kept and has the host build the named scene.
		public static void Load(string name)
		{
			levelToLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.root.gameObject.kept) Kill(go);
			Application.loadedLevelName = name;
			sceneBuilder(name);
		}

		// Takes an object and its children out of the scene: a prefab for Instantiate.
		public static GameObject MakePrefab(GameObject go)
		{
			objects.Remove(go);
			go.prefab = true;
			foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
			return go;
		}

		// Empties the scene, kept objects too, and restarts time and input (for a new game run).
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			destroyQueue.Clear(); invokes.Clear(); routines.Clear();
			levelToLoad = null;
			Time.Reset();
			Input.Clear();
		}

		static bool Live(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static List<T> All<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T) list.Add((T)c);
			return list;
		}

		// OnEnable for the behaviours of an object that has just become active, and its children.
		internal static void Enabled(GameObject go)
		{
			if (go.prefab || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b && b.enabled) { b.awake = true; Send(b, "OnEnable", null); }
			}
			foreach (Transform child in go.transform.children.ToArray()) Enabled(child.gameObject);
		}

		// Calls a method by name (private too) with no argument or the one given; an exception is
		// printed, as Unity's console does, and play goes on.
		internal static object Send(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new object[] { arg is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(arg, ps[0].ParameterType) : arg };
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + b.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			r.atEndOfFrame = r.body.Current is WaitForEndOfFrame;
			routines.Add(r);
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.atEndOfFrame == endOfFrame) Resume(r);
			}
		}

		static void Kill(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
				foreach (Component c in go.components.ToArray()) Kill(c);
				go.transform.parent = null;
				objects.Remove(go);
			}
			else
			{
				Component c = (Component)o;
				if (c is MonoBehaviour) Send((MonoBehaviour)c, "OnDestroy", null);
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}
	}
}
