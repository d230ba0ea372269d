// Stand-in for Unity 4's plain physics: axis-aligned box colliders centred on their transform, rays and line casts, rigidbodies that fall, and OnTriggerEnter.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal Vector3 extents {
			get { Vector3 s = Vector3.Scale(size, transform.lossyScale); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; }
		}
		internal bool Contains(Vector3 p)
		{
			Vector3 d = p - transform.position, e = extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}
		internal Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
	}

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public bool isGrounded;

		public CharacterController() { size = new Vector3(1, 2, 1); }
		public void Move(Vector3 motion)
		{
			RaycastHit hit;
			float half = extents.y;
			// Horizontal motion goes straight through colliders here; Unity's Move stops at them
			// and slides along.
			transform.position += new Vector3(motion.x, 0, motion.z);
			isGrounded = Physics.Raycast(transform.position, Vector3.down, out hit, half - motion.y) && motion.y <= 0;
			if (isGrounded)
				transform.position = new Vector3(transform.position.x, hit.point.y + half, transform.position.z);
			else
				transform.position += new Vector3(0, motion.y, 0);
		}
	}

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.deltaTime;
		}
		/// <summary>
		/// Ignores the position, so no spin results; Unity also adds the torque that the offset
		/// causes.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { AddForce(force, mode); }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class LayerMask
	{
		static string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Obstacle" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled)
							list.Add((Collider)c);
			return list;
		}

		/// <summary>Moves bodies that are not kinematic, then sends OnTriggerEnter to both sides of each new overlap of enabled colliders that has a trigger and a Rigidbody.</summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
				if (!body.isKinematic) {
					if (body.useGravity)
						body.velocity += gravity * Time.deltaTime;
					// Bodies pass through colliders here; Unity's would collide with them.
					body.transform.position += body.velocity * Time.deltaTime;
				}
			List<Collider> all = Colliders();
			HashSet<long> now = new HashSet<long>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (!a.enabled || !b.enabled || !a.isTrigger && !b.isTrigger || a.attachedRigidbody == null && b.attachedRigidbody == null || !Overlap(a, b))
						continue;
					long key = Math.Min(a.GetHashCode(), b.GetHashCode()) * 4294967296L + Math.Max(a.GetHashCode(), b.GetHashCode());
					now.Add(key);
					if (Engine.touching.Contains(key))
						continue;
					Engine.Send(a.gameObject, "OnTriggerEnter", b);
					Engine.Send(b.gameObject, "OnTriggerEnter", a);
				}
			Engine.touching = now;
		}
		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position, e = a.extents + b.extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 dir = direction.normalized;
			foreach (Collider c in Colliders()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(origin))
					continue;
				Vector3 min = c.transform.position - c.extents, max = c.transform.position + c.extents;
				float near = 0, far = maxDistance;
				for (int axis = 0; axis < 3 && near <= far; axis++) {
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float d = axis == 0 ? dir.x : axis == 1 ? dir.y : dir.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (Math.Abs(d) < 1e-6f) {
						if (o < lo || o > hi)
							far = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + dir * near };
			}
			return hitInfo.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo); }
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			RaycastHit hit;
			return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
		}
	}
}
