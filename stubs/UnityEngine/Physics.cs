// Stand-in for the Unity engine's physics: Rigidbody moved by its velocity (and gravity) at each fixed step, box Colliders
// as axis-aligned boxes in world axes around their transform, solid boxes without a body stopping bodies that run into
// them, OnTriggerEnter / OnCollisionEnter when a body starts touching a box, and ray and sphere casts against the boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1f;
	}

	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Bounds Box { get { return new Bounds(transform.position + center, size); } }
	}

	/// <summary>
	/// Collision holds no data here, while Unity's carries the other collider, contact points and
	/// relative velocity.
	/// </summary>
	public class Collision { }

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		private const float Skin = 1e-4f;

		private static readonly Vector3 Gravity = new Vector3(0f, -9.81f, 0f);

		private static readonly HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 dir = direction.normalized;
			foreach (Collider c in Engine.FindAll<Collider>())
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && Cast(c.Box, origin, dir, out float distance, out Vector3 normal)
					&& distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
					hitInfo = new RaycastHit { point = origin + dir * distance, normal = normal, distance = distance, collider = c };
			return hitInfo.collider != null;
		}

		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction)
		{
			var hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			foreach (Collider c in Engine.FindAll<Collider>())
			{
				Bounds grown = new Bounds(c.Box.center, c.Box.size + Vector3.one * (radius * 2f));
				// The box grown by the radius stands in for a sphere, so it also counts hits near
				// box corners. For a start that already overlaps, the hit point is the origin
				// here; Unity gives the zero vector.
				if (Overlap(grown, new Bounds(origin, Vector3.zero)))
					hits.Add(new RaycastHit { point = origin, normal = -dir, collider = c });
				else if (Cast(grown, origin, dir, out float distance, out Vector3 normal))
					hits.Add(new RaycastHit { point = origin + dir * distance - normal * radius, normal = normal, distance = distance, collider = c });
			}
			return hits.ToArray();
		}

		internal static void Simulate(float dt)
		{
			Collider[] colliders = Engine.FindAll<Collider>();
			_touching.RemoveWhere(pair => pair.Item1._destroyed || pair.Item2._destroyed);
			foreach (Rigidbody body in Engine.FindAll<Rigidbody>())
			{
				if (body.isKinematic)
					continue;
				body.velocity += Gravity * dt;
				Collider own = body.GetComponent<Collider>();
				var blocked = new List<Collider>();
				for (int axis = 0; axis < 3; axis++)
				{
					float step = Get(body.velocity, axis) * dt;
					if (step == 0f)
						continue;
					Bounds before = own == null ? default(Bounds) : own.Box;
					Move(body.transform, axis, step);
					foreach (Collider other in colliders)
					{
						if (own == null || other == own || other.isTrigger || other.GetComponent<Rigidbody>() != null
							|| !Overlap(own.Box, other.Box) || Overlap(before, other.Box))
							continue;
						Move(body.transform, axis, step > 0f ? Get(other.Box.min, axis) - Get(own.Box.max, axis) : Get(other.Box.max, axis) - Get(own.Box.min, axis));
						body.velocity = Set(body.velocity, axis, 0f);
						blocked.Add(other);
					}
				}
				if (own != null)
					Report(body.gameObject, own, colliders, blocked);
			}
		}

		private static void Report(GameObject go, Collider own, Collider[] colliders, List<Collider> blocked)
		{
			foreach (Collider other in colliders)
			{
				if (other == own || other._destroyed)
					continue;
				if (!blocked.Contains(other) && !Overlap(own.Box, other.Box))
				{
					// A pair that separates is only forgotten: no OnTriggerExit or OnCollisionExit
					// is sent, while Unity sends both.
					_touching.Remove((own, other));
					continue;
				}
				if (!_touching.Add((own, other)))
					continue;
				// Only the moving body's object gets OnTriggerEnter here; Unity also sends it to
				// the trigger's own object.
				if (other.isTrigger)
					Engine.SendMessage(go, "OnTriggerEnter", other);
				else
				{
					Engine.SendMessage(go, "OnCollisionEnter", new Collision());
					if (other.GetComponent<Rigidbody>() == null)
						Engine.SendMessage(other.gameObject, "OnCollisionEnter", new Collision());
				}
			}
		}

		private static bool Cast(Bounds box, Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			normal = Vector3.zero;
			for (int axis = 0; axis < 3; axis++)
			{
				float o = Get(origin, axis), d = Get(dir, axis), min = Get(box.min, axis), max = Get(box.max, axis);
				if (Mathf.Abs(d) < 1e-8f)
				{
					if (o < min || o > max)
						near = float.PositiveInfinity;
					continue;
				}
				float t1 = (min - o) / d, t2 = (max - o) / d;
				if (Mathf.Min(t1, t2) > near)
				{
					near = Mathf.Min(t1, t2);
					normal = Set(Vector3.zero, axis, -Mathf.Sign(d));
				}
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			distance = near;
			return near >= 0f && near <= far;
		}

		private static bool Overlap(Bounds a, Bounds b)
		{
			for (int axis = 0; axis < 3; axis++)
				if (Get(a.min, axis) >= Get(b.max, axis) - Skin || Get(a.max, axis) <= Get(b.min, axis) + Skin)
					return false;
			return true;
		}

		private static void Move(Transform trns, int axis, float delta) { trns.position = Set(trns.position, axis, Get(trns.position, axis) + delta); }

		private static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		private static Vector3 Set(Vector3 v, int axis, float value)
		{
			if (axis == 0)
				v.x = value;
			else if (axis == 1)
				v.y = value;
			else
				v.z = value;
			return v;
		}
	}
}
