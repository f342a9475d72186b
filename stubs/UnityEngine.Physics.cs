// Stand-in for Unity's physics (Collider, SphereCollider, Rigidbody, Physics.Raycast, collision
// messages): spheres only, one step a frame. Not Unity's physics engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		internal virtual bool Intersect (Ray ray, out float distance) { distance = 0; return false; }
		internal Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (t.rigidbody) {
						return t.rigidbody;
					}
				}
				return null;
			}
		}
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal Vector3 worldCenter { get { return transform.TransformPoint (center); } }
		internal float worldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Math.Max (Math.Abs (s.x), Math.Max (Math.Abs (s.y), Math.Abs (s.z)));
			}
		}
		// A ray that starts inside the sphere does not hit it.
		internal override bool Intersect (Ray ray, out float distance) {
			Vector3 oc = ray.origin - worldCenter;
			float b = Vector3.Dot (oc, ray.direction), c = oc.sqrMagnitude - worldRadius * worldRadius;
			distance = (float)(-b - Math.Sqrt (Math.Max (0, b * b - c)));
			return c > 0 && b * b - c >= 0 && distance >= 0;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic, useGravity = true, detectCollisions = true;
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		internal static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			return Raycast (new Ray (origin, direction), out hit);
		}
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity) {
			hit = new RaycastHit { distance = maxDistance };
			foreach (Collider c in Colliders ()) {
				float d;
				if (c.Intersect (ray, out d) && d <= hit.distance) {
					hit = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
				}
			}
			return hit.collider is object;
		}

		static Collider[] Colliders () {
			return Engine.Live ().OfType<Collider> ().Where (c => !c.destroyed).ToArray ();
		}

		// Moves the bodies by their velocity, then tells both objects when two spheres, one of them
		// on a rigidbody, start or stop touching.
		internal static void Step (float dt) {
			foreach (Rigidbody body in Engine.Live ().OfType<Rigidbody> ().Where (b => !b.isKinematic)) {
				if (body.useGravity) {
					body.velocity += new Vector3 (0, -9.81f * dt, 0);
				}
				body.transform.position += body.velocity * dt;
			}
			SphereCollider[] spheres = Colliders ().OfType<SphereCollider> ().ToArray ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < spheres.Length; i++) {
				for (int j = i + 1; j < spheres.Length; j++) {
					SphereCollider a = spheres [i], b = spheres [j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Overlapping spheres are only reported and never pushed apart, and a pair
					// whose only rigidbody is kinematic still counts, whereas Unity separates them
					// and sends collision messages only when a non-kinematic body is involved.
					if ((ra || rb) && ra != rb && (!ra || ra.detectCollisions) && (!rb || rb.detectCollisions)
						&& Vector3.Distance (a.worldCenter, b.worldCenter) < a.worldRadius + b.worldRadius) {
						now.Add (Tuple.Create<Collider, Collider> (a, b));
					}
				}
			}
			foreach (Tuple<Collider, Collider> pair in now.Where (p => !touching.Contains (p))) {
				Send (pair, "OnCollisionEnter");
			}
			// No OnCollisionStay is sent for pairs that are still touching, unlike Unity.
			foreach (Tuple<Collider, Collider> pair in touching.Where (p => !now.Contains (p))) {
				Send (pair, "OnCollisionExit");
			}
			touching.Clear ();
			touching.UnionWith (now);
		}

		static void Send (Tuple<Collider, Collider> pair, string message) {
			Send (pair.Item1, pair.Item2, message);
			Send (pair.Item2, pair.Item1, message);
		}

		static void Send (Collider to, Collider other, string message) {
			if (to) {
				to.gameObject.Call (message, new Collision { collider = other });
			}
		}
	}
}
