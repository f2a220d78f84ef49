// Stand-in for Unity 3's UnityEngine (not Unity's code): plain physics. Rigidbodies integrate forces and gravity,
// every collider is a box from its transform, overlaps send trigger and collision events; no collision response.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component {
		public float mass = 1, drag, angularDrag = 0.05f;
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, detectCollisions = true, useGravity = true;
		/// <summary>
		/// interpolation is stored but Step never reads it, so it has no effect here, unlike Unity,
		/// where it smooths the rendered position between physics steps.
		/// </summary>
		public RigidbodyInterpolation interpolation;
		Vector3 force, torque;

		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(Vector3 f) { force += transform.TransformDirection(f); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddTorque(Vector3 t) { torque += t; }
		public void AddTorque(float x, float y, float z) { AddTorque(new Vector3(x, y, z)); }

		internal void Step(float dt) {
			if (!isKinematic) {
				velocity += (force / mass + (useGravity ? Physics.gravity : Vector3.zero)) * dt;
				velocity *= Mathf.Clamp01(1 - drag * dt);
				// Torque is divided by mass alone, unlike Unity, which applies it through the
				// body's inertia tensor, so in this stub a body's shape and size don't change how
				// fast it spins.
				angularVelocity += torque / mass * dt;
				angularVelocity *= Mathf.Clamp01(1 - angularDrag * dt);
				transform.position = transform.position + velocity * dt;
				if (angularVelocity.sqrMagnitude > 0)
					transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
			}
			force = torque = Vector3.zero;
		}
	}

	public class Collider : Component {
		public bool isTrigger, enabled = true;
		internal Rigidbody body {
			get { for (Transform t = transform; t != null; t = t.parent) if (t.rigidbody != null) return t.rigidbody; return null; }
		}
		/// <summary>
		/// The bounds come only from the transform's position and lossy scale, and rotation is
		/// ignored. So every collider here is an axis-aligned box the size of the scale, unlike
		/// Unity, where a BoxCollider has its own size and center and a MeshCollider follows its
		/// mesh.
		/// </summary>
		internal Vector3 min { get { return transform.position - Abs(transform.lossyScale) * 0.5f; } }
		internal Vector3 max { get { return transform.position + Abs(transform.lossyScale) * 0.5f; } }
		static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
		internal bool Contains(Vector3 p) { return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z; }
		internal bool Overlaps(Collider o) {
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
		public Vector3 relativeVelocity;
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		internal static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

		static IEnumerable<Collider> Colliders() {
			return Scene.Active().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2) {
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(new Ray(origin, direction), out RaycastHit hit); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity) {
			return Raycast(new Ray(origin, direction), out hitInfo, distance);
		}
		// The nearest box that the ray enters within the distance; boxes that hold the origin are not hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity) {
			hitInfo = new RaycastHit { distance = distance };
			bool hit = false;
			foreach (Collider c in Colliders()) {
				if (c.Contains(ray.origin)) continue;
				float near = 0, far = distance;
				int axis = -1;
				Vector3 lo = c.min, hi = c.max;
				for (int i = 0; i < 3 && near <= far; i++) {
					float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
					float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
					float a = i == 0 ? lo.x : i == 1 ? lo.y : lo.z, b = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
					if (Mathf.Abs(d) < 1e-8f) { if (o < a || o > b) far = -1; continue; }
					float t1 = (a - o) / d, t2 = (b - o) / d;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near) { near = t1; axis = i; }
					if (t2 < far) far = t2;
				}
				if (near > far || near >= hitInfo.distance) continue;
				Vector3 normal = Vector3.zero;
				if (axis == 0) normal.x = -Mathf.Sign(ray.direction.x);
				if (axis == 1) normal.y = -Mathf.Sign(ray.direction.y);
				if (axis == 2) normal.z = -Mathf.Sign(ray.direction.z);
				hitInfo = new RaycastHit { point = ray.GetPoint(near), normal = normal, distance = near, collider = c };
				hit = true;
			}
			return hit;
		}

		// One physics step: rigidbodies move, then overlapping pairs get their Enter, Stay and Exit events.
		internal static void Step(float dt) {
			foreach (Rigidbody body in Scene.Active().Select(g => g.rigidbody).Where(b => b != null)) body.Step(dt);
			List<Collider> all = Colliders().ToList();
			var now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.body, rb = b.body;
					if (ra == rb || ignored.Contains((a, b)) || !a.Overlaps(b)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					bool moving = ra != null && ra.detectCollisions && (trigger || !ra.isKinematic)
						|| rb != null && rb.detectCollisions && (trigger || !rb.isKinematic);
					if (moving) now[(a, b)] = trigger;
				}
			foreach (var pair in now) Touch(pair.Key, pair.Value, contacts.ContainsKey(pair.Key) ? "Stay" : "Enter");
			foreach (var pair in contacts.Where(p => !now.ContainsKey(p.Key)).ToList()) Touch(pair.Key, pair.Value, "Exit");
			contacts = now;
		}

		static void Touch((Collider a, Collider b) pair, bool trigger, string phase) {
			if (pair.a.destroyed || pair.b.destroyed) return;
			if (trigger) {
				Scene.Send(new[] { pair.a.gameObject }, "OnTrigger" + phase, pair.b, SendMessageOptions.DontRequireReceiver);
				Scene.Send(new[] { pair.b.gameObject }, "OnTrigger" + phase, pair.a, SendMessageOptions.DontRequireReceiver);
				return;
			}
			Vector3 va = pair.a.body != null ? pair.a.body.velocity : Vector3.zero, vb = pair.b.body != null ? pair.b.body.velocity : Vector3.zero;
			Scene.Send(new[] { pair.a.gameObject }, "OnCollision" + phase, new Collision { gameObject = pair.b.gameObject, collider = pair.b, relativeVelocity = vb - va }, SendMessageOptions.DontRequireReceiver);
			Scene.Send(new[] { pair.b.gameObject }, "OnCollision" + phase, new Collision { gameObject = pair.a.gameObject, collider = pair.a, relativeVelocity = va - vb }, SendMessageOptions.DontRequireReceiver);
		}
	}
}
