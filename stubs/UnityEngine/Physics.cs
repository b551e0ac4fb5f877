// A stand-in for the Unity engine, not the engine itself: a plain physics step of 2D boxes (one
// unit times the object's scale, turned about z), with only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public enum CollisionDetectionMode { Discrete, Continuous }

	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public CollisionDetectionMode collisionDetectionMode;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		private Vector3 push;
		private float twist;

		// Forces act on the next step as F/m * dt.
		public void AddForce(Vector3 force) {
			push += force * (Time.deltaTime / mass);
		}

		// Also turns the body about z by the torque of the force around its centre.
		public void AddForceAtPosition(Vector3 force, Vector3 position) {
			AddForce(force);
			Vector3 arm = position - transform.position;
			Vector3 size = transform.localScale;
			twist += (arm.x * force.y - arm.y * force.x) * Time.deltaTime / (mass * (size.x * size.x + size.y * size.y) / 12f);
		}

		internal void step() {
			velocity += push;
			angularVelocity.z += twist;
			push = new Vector3();
			twist = 0f;
			if (useGravity) {
				velocity.y -= 9.81f * Time.deltaTime;
			}
			if (frozen(RigidbodyConstraints.FreezePositionX)) velocity.x = 0f;
			if (frozen(RigidbodyConstraints.FreezePositionY)) velocity.y = 0f;
			if (frozen(RigidbodyConstraints.FreezePositionZ)) velocity.z = 0f;
			if (frozen(RigidbodyConstraints.FreezeRotationZ)) angularVelocity.z = 0f;
			transform.position += velocity * Time.deltaTime;
			transform.eulerAngles += new Vector3(0f, 0f, angularVelocity.z * Time.deltaTime * 180f / (float)Math.PI);
		}

		private bool frozen(RigidbodyConstraints c) {
			return (constraints & c) == c;
		}
	}

	public class Collider : Component {
		private Vector3[] axes {
			get { return new[] { Transform.turn(new Vector3(1f, 0f, 0f), transform.eulerAngles.z), Transform.turn(new Vector3(0f, 1f, 0f), transform.eulerAngles.z) }; }
		}

		// How far the box reaches from its centre along a unit axis.
		// A is the box's own axes, taken once per overlap.
		private float reach(Vector3 axis, Vector3[] a) {
			return (transform.localScale.x * Math.Abs(Vector3.Dot(a[0], axis)) + transform.localScale.y * Math.Abs(Vector3.Dot(a[1], axis))) / 2f;
		}

		// The depth of the overlap of the two boxes (negative when apart) and the normal that
		// pushes this one out of the other.
		internal float overlap(Collider other, out Vector3 normal) {
			float depth = float.MaxValue;
			normal = new Vector3();
			Vector3 gap = transform.position - other.transform.position;
			gap.z = 0f;
			Vector3[] mine = axes, theirs = other.axes;
			foreach (Vector3 axis in mine.Concat(theirs)) {
				float d = Vector3.Dot(gap, axis);
				float o = reach(axis, mine) + other.reach(axis, theirs) - Math.Abs(d);
				if (o < depth) {
					depth = o;
					normal = d < 0f ? -1f * axis : axis;
				}
			}
			return depth;
		}

		public bool Contains(Vector3 point) {
			Vector3 d = point - transform.position;
			Vector3[] a = axes;
			return Math.Abs(Vector3.Dot(d, a[0])) <= transform.localScale.x / 2f && Math.Abs(Vector3.Dot(d, a[1])) <= transform.localScale.y / 2f;
		}

		// Where along the ray it enters the box, or -1 when it misses.
		internal float cast(Ray ray) {
			float near = 0f, far = float.MaxValue;
			Vector3[] a = axes;
			float[] half = { transform.localScale.x / 2f, transform.localScale.y / 2f };
			for (int i = 0; i < 2; i++) {
				float o = Vector3.Dot(ray.origin - transform.position, a[i]), d = Vector3.Dot(ray.direction, a[i]);
				if (Math.Abs(d) < 1e-6f) {
					if (Math.Abs(o) > half[i]) return -1f;
					continue;
				}
				float t1 = (-half[i] - o) / d, t2 = (half[i] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : -1f;
		}
	}

	public class Collision {
		public GameObject gameObject { get; private set; }

		public Collision(GameObject other) {
			gameObject = other;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			direction.Normalize();
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// A body this close to a collider still touches it; under this speed into it, it stops.
		private const float Skin = 0.01f, RestSpeed = 1f;
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		private static List<Collider> colliders() {
			return Engine.scene.Select(g => g.collider).Where(c => c != null).ToList();
		}

		// The nearest collider along the ray, skipping one that holds its origin.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in colliders().Where(c => !c.Contains(ray.origin))) {
				float t = c.cast(ray);
				if (t >= 0f && t < best) {
					best = t;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}

		// Moves the bodies, pushes them out of what they hit with a bounce of half the speed into
		// it, stops their turn, and sends OnCollisionEnter and OnCollisionExit to both sides of a contact.
		internal static void Simulate() {
			List<Collider> all = colliders();
			List<Collider> bodies = all.Where(c => c.rigidbody != null && !c.rigidbody.isKinematic).ToList();
			foreach (Collider a in bodies) {
				a.rigidbody.step();
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in bodies) {
				foreach (Collider b in all.Where(b => b != a)) {
					Vector3 normal;
					float depth = a.overlap(b, out normal);
					if (depth <= -Skin) continue;
					if (!now.Contains((b, a))) now.Add((a, b));
					float into = Vector3.Dot(a.rigidbody.velocity, normal);
					if (depth > 0f && into < 0f) {
						a.transform.position += normal * depth;
						a.rigidbody.velocity -= normal * (into * (-into > RestSpeed ? 1.5f : 1f));
						a.rigidbody.angularVelocity = new Vector3();
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p) && !touching.Contains((p.Item2, p.Item1))).ToList()) {
				send(a, b, "OnCollisionEnter");
			}
			foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))).ToList()) {
				if (all.Contains(a) && all.Contains(b)) send(a, b, "OnCollisionExit");
			}
			touching = now;
		}

		private static void send(Collider a, Collider b, string message) {
			Engine.send(a.gameObject, message, new Collision(b.gameObject));
			Engine.send(b.gameObject, message, new Collision(a.gameObject));
		}
	}
}
