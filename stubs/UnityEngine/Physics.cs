// Stand-in for the Unity engine: box colliders, rays, triggers and the mouse messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// Each query rebuilds the list of active objects' boxes from Host.objects; Raycast tests them
	/// slab by slab, touch compares this frame's overlapping pairs with last frame's to send
	/// trigger messages, and mouse casts from Camera.main.
	/// </summary>
	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// the object's position plus center, sized by size times its scale, not turned
		internal Vector3 min { get { return middle - half; } }
		internal Vector3 max { get { return middle + half; } }
		Vector3 middle { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
		Vector3 half { get { return Vector3.Scale(size, transform.lossyScale) / 2; } }

		internal Rigidbody attachedRigidbody {
			get {
				for(Transform t = transform; t != null; t = t.parent) {
					if(t.GetComponent<Rigidbody>() != null) return t.GetComponent<Rigidbody>();
				}
				return null;
			}
		}
	}

	// marks an object that moves; no forces and no gravity
	public class Rigidbody : Component {
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public class Physics {
		internal static HashSet<Tuple<BoxCollider, BoxCollider>> touching = new HashSet<Tuple<BoxCollider, BoxCollider>>();
		static GameObject over;

		static List<BoxCollider> colliders() {
			List<BoxCollider> all = new List<BoxCollider>();
			foreach(GameObject o in Host.objects) {
				BoxCollider c = o.GetComponent<BoxCollider>();
				if(c != null && o.activeInHierarchy) all.Add(c);
			}
			return all;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			return Raycast(ray, out hitInfo, Mathf.Infinity);
		}

		// the nearest collider that is not a trigger; one that holds the ray's origin is not hit
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			hitInfo.distance = maxDistance;
			foreach(BoxCollider c in colliders()) {
				// Triggers are skipped here, unlike Unity, whose Raycast hits triggers by default.
				if(c.isTrigger) continue;
				float near = 0, far = Mathf.Infinity;
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
				bool inside = true;
				for(int i = 0; i < 3; i++) {
					inside = inside && o[i] >= lo[i] && o[i] <= hi[i];
					if(d[i] == 0) {
						if(o[i] < lo[i] || o[i] > hi[i]) far = -1;
						continue;
					}
					float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(a, b));
					far = Math.Min(far, Math.Max(a, b));
				}
				if(inside || near > far || near > hitInfo.distance) continue;
				hitInfo.distance = near;
				hitInfo.point = ray.origin + ray.direction * near;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}

		static bool overlap(BoxCollider a, BoxCollider b) {
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
		}

		// OnTriggerEnter and OnTriggerExit for two colliders, at least one a trigger, under two
		// Rigidbodies or one
		internal static void touch() {
			List<BoxCollider> all = colliders();
			HashSet<Tuple<BoxCollider, BoxCollider>> now = new HashSet<Tuple<BoxCollider, BoxCollider>>();
			for(int i = 0; i < all.Count; i++) {
				for(int j = i + 1; j < all.Count; j++) {
					BoxCollider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if((a.isTrigger || b.isTrigger) && (ra != null || rb != null) && ra != rb && overlap(a, b)) now.Add(Tuple.Create(a, b));
				}
			}
			// Only enter and exit are sent: unlike Unity, there is no OnTriggerStay, and
			// overlapping solid colliders get no collision messages.
			foreach(Tuple<BoxCollider, BoxCollider> p in now) {
				if(!touching.Contains(p)) tell(p, "OnTriggerEnter");
			}
			foreach(Tuple<BoxCollider, BoxCollider> p in touching) {
				if(!now.Contains(p) && p.Item1 && p.Item2 && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy) tell(p, "OnTriggerExit");
			}
			touching = now;
		}

		static void tell(Tuple<BoxCollider, BoxCollider> p, string message) {
			sendAll(p.Item1.gameObject, message, p.Item2);
			sendAll(p.Item2.gameObject, message, p.Item1);
		}

		// disabled scripts get these messages too, as in Unity
		static void sendAll(GameObject o, string message, params object[] args) {
			foreach(Component c in o.components.ToArray()) {
				if(c is MonoBehaviour && o) Host.send((MonoBehaviour)c, message, args);
			}
		}

		// OnMouseOver, OnMouseExit and OnMouseDown to the object first under the mouse on Camera.main
		internal static void mouse() {
			GameObject hit = null;
			RaycastHit info;
			if(Camera.main != null && Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out info)) hit = info.collider.gameObject;
			if(over != null && over != hit) sendAll(over, "OnMouseExit");
			over = hit;
			if(hit == null) return;
			// Unlike Unity, there is no OnMouseEnter, OnMouseUp or OnMouseDrag.
			sendAll(hit, "OnMouseOver");
			if(Input.mouseDown) sendAll(hit, "OnMouseDown");
		}
	}
}
