// Stand-in for Unity's engine (UnityEngine): plain physics. No gravity and no solver: bodies move by
// their velocity, colliders are axis-aligned boxes, and overlaps raise the trigger and collision events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		/// <summary>
		/// Stored only: nothing here slows the body by drag, unlike Unity, which damps its velocity
		/// each physics step.
		/// </summary>
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
				velocity += force / mass * Time.fixedDeltaTime;
		}

		/// <summary>Pushes away from the point, fading to nothing at the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance <= explosionRadius)
				AddForce(away.normalized * explosionForce * (1f - distance / explosionRadius));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r)
						return r;
				return null;
			}
		}

		internal virtual Vector3 Center { get { return transform.position; } }
		/// <summary>
		/// Any collider other than BoxCollider, such as MeshCollider or WheelCollider, is a unit
		/// box at the object's position scaled by its world scale here, whereas Unity uses the mesh
		/// or wheel shape.
		/// </summary>
		internal virtual Vector3 Size { get { return Vector3.one; } }

		/// <summary>The world box: centre and half extents (the object's world scale applied).</summary>
		internal void Box(out Vector3 center, out Vector3 half)
		{
			center = Center;
			Vector3 s = Vector3.Scale(Size, transform.lossyScale) / 2f;
			half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override Vector3 Size { get { return size; } }
	}

	public class MeshCollider : Collider
	{
		public bool convex;
	}

	/// <summary>steerAngle, rpm and isGrounded are set by the scene; nothing drives the wheel here.</summary>
	public class WheelCollider : Collider
	{
		public float steerAngle;
		public float rpm;
		public bool isGrounded;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public struct RaycastHit
	{
		internal Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 axis = new Vector3(1, 0, 0);
		/// <summary>
		/// Kept but never checked here: no joint holds bodies together or breaks, unlike Unity.
		/// </summary>
		public float breakForce = float.PositiveInfinity;
	}

	public class HingeJoint : Joint { }

	public class ConfigurableJoint : Joint { }

	public static class Physics
	{
		/// <summary>Pairs of colliders that overlapped in the last frame.</summary>
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders()
		{
			return Host.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
		}

		static bool Overlap(Collider a, Collider b)
		{
			a.Box(out Vector3 ca, out Vector3 ha);
			b.Box(out Vector3 cb, out Vector3 hb);
			return Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y && Math.Abs(ca.z - cb.z) < ha.z + hb.z;
		}

		/// <summary>Moves the bodies, then sends trigger enter/stay/exit and collision enter for overlaps.</summary>
		internal static void Simulate()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody r in Host.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToArray())
			{
				if (r.isKinematic)
					continue;
				Vector3 p = r.transform.position, v = r.velocity * dt;
				if ((r.constraints & RigidbodyConstraints.FreezePositionX) == 0) p.x += v.x;
				if ((r.constraints & RigidbodyConstraints.FreezePositionY) == 0) p.y += v.y;
				if ((r.constraints & RigidbodyConstraints.FreezePositionZ) == 0) p.z += v.z;
				r.transform.position = p;
			}

			Collider[] all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || !Overlap(a, b))
						continue;
					var pair = a.id < b.id ? (a, b) : (b, a);
					now.Add(pair);
					bool entered = !touching.Contains(pair);
					if (a.isTrigger || b.isTrigger)
						Both(a, b, entered ? "OnTriggerEnter" : "OnTriggerStay");
					else if (entered)
					{
						// Solid contacts get only OnCollisionEnter here; Unity also sends
						// OnCollisionStay while they touch and OnCollisionExit when they part.
						Host.CallAll(a.gameObject, "OnCollisionEnter", Hit(a, b));
						Host.CallAll(b.gameObject, "OnCollisionEnter", Hit(b, a));
					}
				}
			foreach ((Collider a, Collider b) in touching.Except(now).ToArray())
				if ((a.isTrigger || b.isTrigger) && all.Contains(a) && all.Contains(b))
					Both(a, b, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Both(Collider a, Collider b, string message)
		{
			Host.CallAll(a.gameObject, message, b);
			Host.CallAll(b.gameObject, message, a);
		}

		/// <summary>What the collider self is told when it starts to touch other.</summary>
		static Collision Hit(Collider self, Collider other)
		{
			self.Box(out Vector3 cs, out Vector3 hs);
			other.Box(out Vector3 co, out Vector3 ho);
			Vector3 d = cs - co;
			float px = hs.x + ho.x - Math.Abs(d.x), py = hs.y + ho.y - Math.Abs(d.y), pz = hs.z + ho.z - Math.Abs(d.z);
			Vector3 normal = px <= py && px <= pz ? new Vector3(Math.Sign(d.x), 0, 0) : py <= pz ? new Vector3(0, Math.Sign(d.y), 0) : new Vector3(0, 0, Math.Sign(d.z));
			var point = new Vector3(Mathf.Clamp(cs.x, co.x - ho.x, co.x + ho.x), Mathf.Clamp(cs.y, co.y - ho.y, co.y + ho.y), Mathf.Clamp(cs.z, co.z - ho.z, co.z + ho.z));
			return new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
		}

		/// <summary>The nearest collider the ray enters, skipping layer 2 (Ignore Raycast) and any collider
		/// that holds the origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders())
			{
				if (c.gameObject.layer == 2)
					continue;
				c.Box(out Vector3 center, out Vector3 half);
				float enter = 0f, exit = float.PositiveInfinity;
				bool inside = true, missed = false;
				for (int axis = 0; axis < 3 && !missed; axis++)
				{
					float o = origin[axis], d = dir[axis], lo = center[axis] - half[axis], hi = center[axis] + half[axis];
					inside &= o > lo && o < hi;
					if (Math.Abs(d) < 1e-9f)
					{
						missed = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
					missed = enter > exit;
				}
				if (inside || missed || enter >= best)
					continue;
				best = enter;
				hitInfo = new RaycastHit { collider = c };
			}
			return hitInfo.collider != null;
		}
	}
}
