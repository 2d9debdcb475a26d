// Stand-in for the Unity engine: Animation (clips by name and their states), AudioSource (plays
// for its clip's length, in real time), AudioListener, Camera, NavMeshAgent (walks its transform
// straight toward the destination at speed), SpriteRenderer and Sprite.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Once, Loop }

	public class AnimationClip : Object
	{
		public float frameRate = 30;
		public AnimationClip(string name) { this.name = name; }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float normalizedSpeed = 1;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		// The clip playing now, by name.
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		internal override void Cloned()
		{
			Dictionary<string, AnimationState> from = states;
			states = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> s in from) AddClip(s.Value.clip, s.Key);
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = new AnimationState();
			s.clip = clip;
			states[newName] = s;
		}

		public AnimationClip GetClip(string name) { return states.ContainsKey(name) ? states[name].clip : null; }
		public AnimationState this[string name] { get { return states.ContainsKey(name) ? states[name] : null; } }

		public bool Play() { return clip && Play(clip.name); }
		public bool Play(string animation)
		{
			if (!states.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool playOnAwake = true;
		float startedAt = -1;
		bool awoken;

		internal override void Tick()
		{
			if (!awoken && playOnAwake) Play();
			awoken = true;
		}

		public void Play() { startedAt = Time.realtimeSinceStartup; }
		public bool isPlaying { get { return enabled && clip && startedAt >= 0 && (loop || Time.realtimeSinceStartup - startedAt < clip.length); } }
		// There is no sound device; a one-shot sound has nothing to play on.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;

		// The first active camera tagged MainCamera.
		public static Camera main { get { return Engine.All<Camera>().Find(c => c.gameObject.CompareTag("MainCamera")); } }
	}

	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		bool hasDestination;

		public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }

		// Along the ground, at the transform's own height.
		internal override void Tick()
		{
			if (!enabled || !hasDestination) return;
			Vector3 p = transform.position;
			Vector3 to = new Vector3(destination.x - p.x, 0, destination.z - p.z);
			float step = speed * Time.deltaTime;
			transform.position = to.magnitude <= step ? new Vector3(destination.x, p.y, destination.z) : p + to.normalized * step;
		}
	}

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
