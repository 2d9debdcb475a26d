// Stand-in for the Unity engine: box colliders (bounds from the transform's position, center and
// size), Rigidbody (AddForce changes the velocity, which moves the body), trigger messages
// (OnTriggerEnter, OnTriggerStay) between overlapping colliders where one is a trigger and one has
// a Rigidbody, and Physics.Raycast against collider bounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public Bounds bounds { get { return new Bounds(transform.position + center, size); } }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody) return t.rigidbody;
				return null;
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// Unit mass.
		public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<string> touching = new HashSet<string>();

		internal static void Step()
		{
			foreach (Rigidbody rb in Engine.All<Rigidbody>())
				rb.transform.position = rb.transform.position + rb.velocity * Time.deltaTime;
			List<Collider> all = Engine.All<Collider>();
			HashSet<string> now = new HashSet<string>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || !(a.attachedRigidbody || b.attachedRigidbody) || !a.bounds.Intersects(b.bounds)) continue;
					string key = a.GetHashCode() + ":" + b.GetHashCode();
					now.Add(key);
					string message = touching.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter";
					if (a) a.gameObject.SendMessage(message, b);
					if (b) b.gameObject.SendMessage(message, a);
				}
			touching = now;
		}

		// The nearest non-trigger collider along the ray; one the ray starts inside is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Engine.All<Collider>())
			{
				Bounds b = c.bounds;
				if (c.isTrigger || b.Contains(origin)) continue;
				float near = 0, far = best;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
				for (int k = 0; k < 3 && near <= far; k++)
				{
					if (Math.Abs(dir[k]) < 1e-6f)
					{
						if (o[k] < lo[k] || o[k] > hi[k]) near = far + 1;
						continue;
					}
					float t1 = (lo[k] - o[k]) / dir[k], t2 = (hi[k] - o[k]) / dir[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || near >= best) continue;
				best = near;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}
}
