// Stand-in for Unity's physics, plain and not a real solver: rigidbodies move by velocity,
// gravity and forces under their constraints; spring joints pull; sphere and box colliders
// that overlap raise OnCollisionEnter/Stay/Exit or OnTriggerEnter/Exit on both sides, and
// solid bodies are pushed apart and bounce.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
		FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		Vector3 m_Velocity;
		/// <summary>A velocity that is not a number is refused with an error, and the old one kept.</summary>
		public Vector3 velocity {
			get { return m_Velocity; }
			set {
				if (float.IsNaN(value.x) || float.IsNaN(value.y) || float.IsNaN(value.z)) Debug.LogError(name + ": a velocity of " + value + " is not a number; kept " + m_Velocity);
				else m_Velocity = value;
			}
		}
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		/// <summary>How much of the speed into a solid surface comes back (the stand-in's bounce).</summary>
		public float bounciness = 0.8f;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			switch (mode) {
			case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
			case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			default: velocity += force; break;
			}
			Constrain();
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddExplosionForce(float force, Vector3 position, float radius)
		{
			var d = transform.position - position;
			if (radius > 0 && d.magnitude > radius) return;
			float falloff = radius > 0 ? 1f - d.magnitude / radius : 1f;
			// The push is applied as an impulse here, where Unity's default mode for an explosion
			// force is ForceMode.Force.
			AddForce(d.normalized * force * falloff, ForceMode.Impulse);
		}
		/// <summary>
		/// upwards is ignored here, where Unity lifts the point the force comes from by that
		/// amount.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwards) { AddExplosionForce(force, position, radius); }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }

		/// <summary>The move without its frozen axes.</summary>
		internal Vector3 Frozen(Vector3 move)
		{
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) move.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) move.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) move.z = 0;
			return move;
		}
		internal void Constrain()
		{
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) m_Velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) m_Velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) m_Velocity.z = 0;
		}
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
		public Vector3 anchor;
		public Vector3 connectedAnchor;
	}

	/// <summary>Pulls its body back toward where it started (or toward the connected body) with a force of spring × stretch.</summary>
	public class SpringJoint : Joint
	{
		public float spring = 10f;
		public float damper = 0.2f;
		internal Vector3? rest;
	}

	public class Collider : Component
	{
		[SerializeField] internal bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		internal virtual float Radius { get { return 0.5f; } }
		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 HalfExtents { get { var s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; } }
		internal virtual bool IsBox { get { return false; } }
	}
	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
	}
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public Vector3 center;
		/// <summary>
		/// height is ignored, so the capsule collides as a sphere of this radius. Unity uses the
		/// full capsule shape.
		/// </summary>
		internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z)); } }
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;
		internal override Vector3 Center { get { return transform.TransformPoint(center); } }
		internal override Vector3 HalfExtents { get { var s = Vector3.Scale(transform.lossyScale, size); return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f; } }
		internal override bool IsBox { get { return true; } }
	}
	/// <summary>
	/// Collides as a box of its transform's scale and size, not by the mesh as in Unity.
	/// </summary>
	public class MeshCollider : BoxCollider { }

	public class Collision
	{
		public Collider collider;
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Vector3 relativeVelocity;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		/// <summary>Clears the contacts and reads the project's layer collision matrix (Resources/PhysicsSettings: layer name pairs that never collide).</summary>
		internal static void Reset()
		{
			contacts.Clear(); ignoredLayers.Clear();
			if (!System.IO.File.Exists(System.IO.Path.Combine(Resources.Folder, "PhysicsSettings.json"))) return;
			foreach (var pair in Resources.ReadJson("PhysicsSettings").GetProperty("ignoreLayerCollisions").EnumerateArray())
				IgnoreLayerCollision(LayerMask.NameToLayer(pair[0].GetString()), LayerMask.NameToLayer(pair[1].GetString()));
		}
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var key = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignoredLayers.Add(key); else ignoredLayers.Remove(key);
		}

		static bool Ignored(Collider a, Collider b)
		{
			return ignoredLayers.Contains((Math.Min(a.gameObject.layer, b.gameObject.layer), Math.Max(a.gameObject.layer, b.gameObject.layer)));
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().Where(c => Distance(c, position) <= radius).ToArray();
		}

		static float Distance(Collider c, Vector3 p)
		{
			if (c.IsBox) {
				var d = p - c.Center; var h = c.HalfExtents;
				var q = new Vector3(Math.Max(Math.Abs(d.x) - h.x, 0), Math.Max(Math.Abs(d.y) - h.y, 0), Math.Max(Math.Abs(d.z) - h.z, 0));
				return q.magnitude;
			}
			return Math.Max(0, (p - c.Center).magnitude - c.Radius);
		}

		static IEnumerable<Collider> Colliders()
		{
			return Engine.AllObjects(false).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToArray();
		}

		internal static void Simulate(float dt)
		{
			var bodies = Engine.AllObjects(false).SelectMany(g => g.components.OfType<Rigidbody>()).Where(b => !b.destroyed).ToArray();
			foreach (var s in Engine.AllObjects(false).SelectMany(g => g.components.OfType<SpringJoint>()).ToArray()) {
				var own = s.GetComponent<Rigidbody>();
				var anchor = s.transform.TransformPoint(s.anchor);
				if (s.rest == null) s.rest = anchor;
				var other = s.connectedBody;
				var target = other != null ? other.transform.TransformPoint(s.connectedAnchor) : s.rest.Value;
				var relative = (own != null ? own.velocity : Vector3.zero) - (other != null ? other.velocity : Vector3.zero);
				var force = (target - anchor) * s.spring - relative * s.damper;
				if (own != null && !own.isKinematic) own.velocity += force / own.mass * dt;
				if (other != null && !other.isKinematic) other.velocity -= force / other.mass * dt;
			}
			foreach (var b in bodies) {
				if (b.isKinematic) continue;
				if (b.useGravity) b.velocity += gravity * dt;
				if (b.drag > 0) b.velocity *= Math.Max(0, 1 - b.drag * dt);
				b.Constrain();
				var move = b.velocity * dt; var own = b.GetComponent<Collider>();
				if (own != null && !own.isTrigger && move.magnitude > own.Radius) move *= FirstWall(own, move);
				b.transform.position += move;
			}
			Collide();
		}

		/// <summary>The part (0..1) of a long move after which the sphere first enters a fixed solid box, a little in, so that the box meets it; 0 when it is in one already.</summary>
		static float FirstWall(Collider own, Vector3 move)
		{
			float first = 1f;
			foreach (var w in Colliders()) {
				if (!w.IsBox || w.isTrigger || w.attachedRigidbody != null) continue;
				if (Ignored(own, w)) continue;
				var back = Quaternion.Inverse(w.transform.rotation);
				Vector3 s = back * (own.Center - w.Center), m = back * move, h = w.HalfExtents + Vector3.one * (own.Radius * 0.9f);
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int k = 0; k < 3; k++) {
					if (Math.Abs(m[k]) < 1e-6f) { if (Math.Abs(s[k]) > h[k]) exit = -1; continue; }
					float t1 = (-h[k] - s[k]) / m[k], t2 = (h[k] - s[k]) / m[k];
					enter = Math.Max(enter, Math.Min(t1, t2)); exit = Math.Min(exit, Math.Max(t1, t2));
				}
				enter = Math.Max(enter, 0);
				if (enter <= exit && enter < first) first = enter;
			}
			return first;
		}

		static void Collide()
		{
			var all = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == null && rb == null) continue;
					if (ra != null && ra == rb) continue;
					if (Ignored(a, b)) continue;
					if (!Overlap(a, b, out Vector3 normal, out float depth)) continue;
					var key = (a, b);
					now.Add(key);
					bool enter = !contacts.Contains(key);
					if (a.isTrigger || b.isTrigger) {
						if (enter) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
						else { Send(a, "OnTriggerStay", b); Send(b, "OnTriggerStay", a); }
						continue;
					}
					var rel = (ra != null ? ra.velocity : Vector3.zero) - (rb != null ? rb.velocity : Vector3.zero);
					Resolve(ra, rb, normal, depth);
					// These messages are sent even when neither body is moved, for example two
					// kinematic bodies. Unity sends no collision messages unless one of the pair
					// is a non-kinematic rigidbody.
					if (enter) {
						Send(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = rel });
						Send(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = -rel });
					} else {
						Send(a, "OnCollisionStay", new Collision { collider = b, relativeVelocity = rel });
						Send(b, "OnCollisionStay", new Collision { collider = a, relativeVelocity = -rel });
					}
				}
			foreach (var gone in contacts.Where(k => !now.Contains(k)).ToArray()) {
				var (a, b) = gone;
				if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); }
				else { Send(a, "OnCollisionExit", new Collision { collider = b }); Send(b, "OnCollisionExit", new Collision { collider = a }); }
			}
			contacts = now;
		}

		static void Send(Collider c, string message, object arg)
		{
			if (c.destroyed || c.owner.destroyed) return;
			var targets = new List<GameObject> { c.owner };
			var rb = c.attachedRigidbody;
			if (rb != null && rb.owner != c.owner) targets.Add(rb.owner);
			foreach (var go in targets)
				foreach (var m in go.components.OfType<MonoBehaviour>().ToArray())
					if (m.enabled && !m.destroyed) Engine.Call(m, message, arg);
		}

		/// <summary>normal points from a to b.</summary>
		static bool Overlap(Collider a, Collider b, out Vector3 normal, out float depth)
		{
			normal = Vector3.zero; depth = 0;
			if (a.IsBox && b.IsBox) {
				Vector3 d = b.Center - a.Center, ha = a.HalfExtents, hb = b.HalfExtents;
				float ox = ha.x + hb.x - Math.Abs(d.x), oy = ha.y + hb.y - Math.Abs(d.y), oz = ha.z + hb.z - Math.Abs(d.z);
				if (ox <= 0 || oy <= 0 || oz <= 0) return false;
				if (ox <= oy && ox <= oz) { depth = ox; normal = new Vector3(Math.Sign(d.x) == 0 ? 1 : Math.Sign(d.x), 0, 0); }
				else if (oy <= oz) { depth = oy; normal = new Vector3(0, Math.Sign(d.y) == 0 ? 1 : Math.Sign(d.y), 0); }
				else { depth = oz; normal = new Vector3(0, 0, Math.Sign(d.z) == 0 ? 1 : Math.Sign(d.z)); }
				return true;
			}
			if (a.IsBox || b.IsBox) {
				var box = a.IsBox ? a : b; var sphere = a.IsBox ? b : a;
				// in the box's own frame, so a rotated box is met on its faces
				var turn = box.transform.rotation;
				var c = Quaternion.Inverse(turn) * (sphere.Center - box.Center); var h = box.HalfExtents;
				var closest = new Vector3(Mathf.Clamp(c.x, -h.x, h.x), Mathf.Clamp(c.y, -h.y, h.y), Mathf.Clamp(c.z, -h.z, h.z));
				var diff = c - closest; float dist = diff.magnitude;
				if (dist >= sphere.Radius) return false;
				Vector3 n;
				if (dist > 1e-5f) n = diff / dist;
				else n = Math.Abs(c.x) / Math.Max(h.x, 1e-5f) > Math.Abs(c.z) / Math.Max(h.z, 1e-5f) ? new Vector3(Math.Sign(c.x), 0, 0) : new Vector3(0, 0, Math.Sign(c.z) == 0 ? 1 : Math.Sign(c.z));
				n = turn * n;
				depth = sphere.Radius - dist;
				normal = a.IsBox ? n : -n;
				return true;
			}
			var ab = b.Center - a.Center; float m = ab.magnitude, r = a.Radius + b.Radius;
			if (m >= r) return false;
			depth = r - m;
			normal = m > 1e-5f ? ab / m : Vector3.right;
			return true;
		}

		static void Resolve(Rigidbody ra, Rigidbody rb, Vector3 normal, float depth)
		{
			bool da = ra != null && !ra.isKinematic, db = rb != null && !rb.isKinematic;
			if (!da && !db) return;
			float share = da && db ? 0.5f : 1f;
			if (da) ra.transform.position -= ra.Frozen(normal * depth * share);
			if (db) rb.transform.position += rb.Frozen(normal * depth * share);
			var va = da ? ra.velocity : Vector3.zero; var vb = db ? rb.velocity : Vector3.zero;
			float closing = Vector3.Dot(va - vb, normal);
			if (closing <= 0) return;
			float e = Math.Max(da ? ra.bounciness : 0, db ? rb.bounciness : 0);
			if (da && db) {
				float ma = ra.mass, mb = rb.mass;
				float j = (1 + e) * closing / (1 / ma + 1 / mb);
				ra.velocity -= normal * (j / ma); rb.velocity += normal * (j / mb);
			} else if (da) ra.velocity -= normal * closing * (1 + e);
			else rb.velocity += normal * closing * (1 + e);
			if (da) ra.Constrain();
			if (db) rb.Constrain();
		}
	}
}
