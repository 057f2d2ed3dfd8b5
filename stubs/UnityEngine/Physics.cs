// Engine stand-in: colliders as axis-aligned boxes (rotation and scale ignored), bodies, and the
// physics queries the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Vector3 HalfSize { get { return Vector3.zero; } }
		internal virtual Vector3 Offset { get { return Vector3.zero; } }
		internal Vector3 Min { get { return transform.position + Offset - HalfSize; } }
		internal Vector3 Max { get { return transform.position + Offset + HalfSize; } }

		internal bool Overlaps(Collider other)
		{
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 HalfSize { get { return size * 0.5f; } }
		internal override Vector3 Offset { get { return center; } }
	}

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }
		internal override Vector3 Offset { get { return center; } }
		/// <summary>Moves by the given amount; nothing blocks it.</summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.attachedRigidbody != null ? collider.attachedRigidbody.gameObject : collider.gameObject; } }
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (Collider c in Engine.Colliders())
			{
				Vector3 min = c.Min, max = c.Max;
				Vector3 near = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
				if (Vector3.Distance(near, position) <= radius) found.Add(c);
			}
			return found.ToArray();
		}

		/// <summary>Hits the nearest collider box that the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Engine.Colliders())
			{
				// Because near starts at 0, a ray whose origin lies inside a box hits that box at
				// distance 0, whereas Unity does not report colliders that a ray starts inside.
				float near = 0, far = float.MaxValue;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { c.Min.x, c.Min.y, c.Min.z }, hi = { c.Max.x, c.Max.y, c.Max.z };
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c, distance = near, point = ray.origin + ray.direction * near };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
