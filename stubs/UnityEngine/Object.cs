// Stand-in for the Unity engine: objects, their components, copying (Instantiate) and removal (Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool isNull(Object o) {
			return (object)o == null || o.destroyed;
		}

		// a destroyed object reads as null, as in Unity
		public static bool operator ==(Object a, Object b) {
			if(isNull(a) || isNull(b)) return isNull(a) && isNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object o) {
			return !isNull(o);
		}

		public override bool Equals(object o) {
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return name + " (UnityEngine." + GetType().Name + ")";
		}

		// gone at the end of the frame in which the delay has passed
		public static void Destroy(Object obj) {
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t) {
			if((object)obj != null) Host.destroying.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		// the live components of a type on active objects
		public static Object[] FindObjectsOfType(Type type) {
			List<Object> found = new List<Object>();
			foreach(GameObject o in Host.objects) {
				if(o.activeInHierarchy) found.AddRange(o.components.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed));
			}
			return found.ToArray();
		}

		// copies a GameObject, or the GameObject of a Component, with its children and components
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = copyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(KeyValuePair<Object, Object> pair in map) {
				if(pair.Key is Component && !(pair.Key is Transform)) {
					foreach(FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
						if(!f.IsInitOnly) f.SetValue(pair.Value, copyValue(f.GetValue(pair.Key), map));
					}
				}
			}
			Host.awake(copy);
			return map[original];
		}

		static GameObject copyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach(Component c in source.components) {
				if(c is Transform) continue;
				Component n = copy.AddComponent(c.GetType());
				if(c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
				map[c] = n;
			}
			foreach(Transform child in source.transform.children) {
				copyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// a reference into the copied hierarchy points at its copy; arrays and lists are copied
		static object copyValue(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			if(o != null && map.ContainsKey(o)) return map[o];
			Array array = value as Array;
			if(array != null) {
				array = (Array)array.Clone();
				for(int i = 0; i < array.Length; i++) array.SetValue(copyValue(array.GetValue(i), map), i);
				return array;
			}
			if(value is IList && value.GetType().IsGenericType) {
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach(object e in (IList)value) list.Add(copyValue(e, map));
				return list;
			}
			return value;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool awoken;
		bool active = true;
		Transform trans;

		public GameObject(string name) {
			this.name = name;
			trans = new Transform();
			trans.go = this;
			components.Add(trans);
			Host.objects.Add(this);
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
		}

		/// <summary>
		/// The stub matches the whole name only, whereas Unity's Find also takes a slash-separated
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// A tag that no object carries gives null in this stub, while Unity throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// No Awake runs here, unlike Unity, which calls Awake at once when a component is added to
		/// an active object.
		/// </summary>
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component c in components) {
				if(c is T && !c.destroyed) return (T)c;
			}
			return null;
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type && !c.destroyed);
		}

		// itself first, then its active children
		public T GetComponentInChildren<T>() where T : Component {
			// The stub returns this object's own component even when the object is inactive, while
			// Unity returns only from active GameObjects.
			T found = GetComponent<T>();
			foreach(Transform child in trans.children) {
				if(found == null && child.gameObject.activeInHierarchy) found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }

		public override string name {
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T>() where T : Component {
			return go.GetComponent<T>();
		}

		public Component GetComponent(string type) {
			return go.GetComponent(type);
		}

		public T GetComponentInChildren<T>() where T : Component {
			return go.GetComponentInChildren<T>();
		}

		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }
		public GUIText guiText { get { return go.guiText; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Host.schedule(this, methodName, null, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.schedule(this, methodName, null, time, repeatRate);
		}

		public void CancelInvoke(string methodName) {
			Host.scheduled.RemoveAll(s => s.owner == this && s.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) {
			Host.resume(new Host.Call { owner = this, routine = routine });
			return new Coroutine();
		}
	}

	public class Coroutine {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// the host's own: the local values stay as they are, and the child of a prefab is part of it
		public Transform parent {
			get { return parentTransform; }
			// Unity's parent setter instead keeps the world position, rotation and scale and
			// recomputes the local values.
			set {
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
				if(value != null && !Host.objects.Contains(value.gameObject)) Host.prefab(gameObject);
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point) {
			return position + rotation * Vector3.Scale(point, lossyScale);
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 s = lossyScale;
			return Vector3.Scale(Quaternion.Inverse(rotation) * (point - position), new Vector3(1 / s.x, 1 / s.y, 1 / s.z));
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void LookAt(Transform target) {
			LookAt(target.position);
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if(d.magnitude > 0) rotation = Quaternion.LookRotation(d);
		}
	}
}
