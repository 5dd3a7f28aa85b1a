// A plain stand-in for the Unity engine's physics, not the engine: bodies that the fixed step moves by their
// velocities, with no gravity and no contacts, and rays cast against colliders taken as spheres.
// The host delivers trigger and collision callbacks with SendMessage, as the engine delivers them.
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			if (isKinematic) return;
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.deltaTime;
			velocity += force;
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }
		public void AddRelativeTorque(float x, float y, float z) {
			if (!isKinematic) angularVelocity += transform.rotation * new Vector3(x, y, z) * (Time.deltaTime / mass);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		// Host side: the size that, with the object's scale, gives the sphere rays are cast against.
		public Vector3 size = new Vector3(1f, 1f, 1f);

		public Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					var body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}
	}

	public class CapsuleCollider : Collider {
	}

	public class BoxCollider : Collider {
	}

	public struct ContactPoint {
		public Collider thisCollider;
	}

	// Host side: what a collision callback is handed.
	public class Collision {
		public Vector3 relativeVelocity;
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit {
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics {
		// The nearest enabled collider of an active object along the ray, but one the ray starts in.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = maxDistance };
			Vector3 d = direction / direction.magnitude;
			bool hit = false;
			foreach (Collider c in Engine.world.Where(g => g.live).SelectMany(g => g.components.OfType<Collider>())) {
				if (!c.enabled) continue;
				Vector3 s = Vector3.Scale(c.size, c.transform.lossyScale), oc = c.transform.position - origin;
				float r = System.MathF.Max(System.MathF.Abs(s.x), System.MathF.Max(System.MathF.Abs(s.y), System.MathF.Abs(s.z))) / 2f;
				float t = Vector3.Dot(oc, d), d2 = Vector3.Dot(oc, oc) - t * t;
				if (oc.magnitude < r || t < 0f || d2 > r * r) continue;
				t -= System.MathF.Sqrt(r * r - d2);
				if (t > hitInfo.distance) continue;
				hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
				hit = true;
			}
			return hit;
		}
	}
}
