// Stand-in for the Unity engine: a perspective camera, from its transform.
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		// the active camera tagged MainCamera
		public static Camera main {
			get {
				foreach(GameObject o in Host.objects) {
					if(o.tag == "MainCamera" && o.activeInHierarchy && o.camera != null) return o.camera;
				}
				return null;
			}
		}

		float tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		// pixels, y from the bottom, z the depth
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float x = p.x / (p.z * tan * aspect), y = p.y / (p.z * tan);
			return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, p.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			float x = position.x / Screen.width * 2 - 1, y = position.y / Screen.height * 2 - 1;
			return new Ray(transform.position, transform.rotation * new Vector3(x * tan * aspect, y * tan, 1));
		}
	}
}
