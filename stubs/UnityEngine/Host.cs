// Stand-in for the Unity engine: the frame loop that Unity runs and that the host drives here, with
// Time, Input, Screen, Application and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		/// <summary>
		/// Each frame advances by this fixed step times timeScale, unlike Unity, where deltaTime is
		/// the measured frame time.
		/// </summary>
		public static float step = 0.02f;
		public static TextWriter log = Console.Error;
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroying = new List<KeyValuePair<Object, float>>();
		internal static List<Call> scheduled = new List<Call>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string loading;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Call {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, repeat;
			public int frame;
		}

		public static void addLevel(string name, Action build) {
			levels[name] = build;
		}

		// a fresh start in the named scene, at time 0
		public static void start(string name) {
			Time.time = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			quit = false;
			Input.held.Clear();
			load(name);
		}

		static void load(string name) {
			foreach(GameObject o in objects.ToArray()) remove(o);
			objects.Clear();
			destroying.Clear();
			scheduled.Clear();
			Physics.touching.Clear();
			loading = null;
			levels[name]();
		}

		// takes an object and its children out of the scene, for Instantiate to copy
		public static void prefab(GameObject o) {
			objects.Remove(o);
			foreach(Transform child in o.transform.children) prefab(child.gameObject);
		}

		public static GameObject[] scene() {
			return objects.ToArray();
		}

		public static void press(KeyCode key) {
			Input.down.Add(key);
			Input.held.Add(key);
		}

		public static void release(KeyCode key) {
			Input.held.Remove(key);
			Input.up.Add(key);
		}

		// x and y counted from the top left, as GUI rects are
		public static void moveMouse(float x, float y) {
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		}

		public static void click(float x, float y) {
			moveMouse(x, y);
			Input.mouseDown = true;
		}

		public static void scroll(float delta) {
			Input.scroll = delta;
		}

		// one frame of a fixed step
		public static void runFrame() {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			List<MonoBehaviour> all = behaviours();
			foreach(GameObject o in objects.ToArray()) awake(o);
			foreach(MonoBehaviour b in all) {
				if(running(b)) prepare(b);
			}
			Physics.touch();
			Physics.mouse();
			foreach(MonoBehaviour b in all) {
				if(!running(b)) continue;
				prepare(b);
				send(b, "Update");
			}
			foreach(Call c in scheduled.ToArray()) {
				if(c.owner.destroyed) scheduled.Remove(c);
				else if(c.due <= Time.time && c.frame < Time.frameCount) resume(c);
			}
			foreach(GameObject o in objects.ToArray()) {
				if(!o.activeInHierarchy) continue;
				if(o.animation != null) o.animation.step(Time.deltaTime);
				Animator a = o.GetComponent<Animator>();
				if(a != null) a.step(Time.deltaTime);
			}
			GUI.draw();
			foreach(KeyValuePair<Object, float> d in destroying.ToArray()) {
				if(d.Value > Time.time) continue;
				destroying.Remove(d);
				if(d.Key is GameObject) remove((GameObject)d.Key);
				else d.Key.destroyed = true;
			}
			if(loading != null) load(loading);
			Input.down.Clear();
			Input.up.Clear();
			Input.mouseDown = false;
			Input.scroll = 0;
		}

		static List<MonoBehaviour> behaviours() {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach(GameObject o in objects) {
				foreach(Component c in o.components) {
					if(c is MonoBehaviour) all.Add((MonoBehaviour)c);
				}
			}
			return all;
		}

		internal static bool running(MonoBehaviour b) {
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		// Awake once the object is active, disabled scripts included; Start once the script is enabled
		internal static void prepare(MonoBehaviour b) {
			awake(b.gameObject);
			if(!b.started) {
				b.started = true;
				send(b, "Start");
			}
		}

		internal static void awake(GameObject o) {
			if(!o.activeInHierarchy || o.awoken) return;
			o.awoken = true;
			foreach(Component c in o.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if(b != null) send(b, "Awake");
			}
			foreach(Transform child in o.transform.children.ToArray()) awake(child.gameObject);
		}

		static void remove(GameObject o) {
			o.destroyed = true;
			objects.Remove(o);
			foreach(Component c in o.components) c.destroyed = true;
			foreach(Transform child in o.transform.children) remove(child.gameObject);
		}

		internal static void schedule(MonoBehaviour owner, string method, IEnumerator routine, float delay, float repeat) {
			scheduled.Add(new Call { owner = owner, method = method, routine = routine, due = Time.time + delay, repeat = repeat });
		}

		internal static void resume(Call c) {
			scheduled.Remove(c);
			if(c.routine == null) {
				if(c.repeat >= 0) {
					c.due += c.repeat;
					scheduled.Add(c);
				}
				send(c.owner, c.method);
				return;
			}
			try {
				if(!c.routine.MoveNext()) return;
			} catch(Exception e) {
				report(e);
				return;
			}
			// Any yielded value other than WaitForSeconds resumes on the next frame here, unlike
			// Unity, where yielding a nested coroutine waits until it finishes.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.due = Time.time + (wait == null ? 0 : wait.seconds);
			c.frame = Time.frameCount;
			scheduled.Add(c);
		}

		// a message is looked up by name on the script's type and its base types, private ones included
		internal static void send(MonoBehaviour b, string message, params object[] args) {
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if(!methods.TryGetValue(key, out m)) {
				for(Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == message);
				}
				methods[key] = m;
			}
			if(m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			} catch(TargetInvocationException e) {
				report(e.InnerException);
			}
		}

		static void report(Exception e) {
			log.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		internal static int frameCount;
	}

	public enum KeyCode {
		A, C, F, G, P, U, V, X, UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static float scroll;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return up.Contains(key);
		}

		/// <summary>
		/// Only button 0 is ever down here; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) {
			return button == 0 && mouseDown;
		}

		/// <summary>
		/// Every other axis gives 0 here, unlike Unity, which reads configured axes such as
		/// Horizontal and throws for an undefined name.
		/// </summary>
		public static float GetAxis(string axisName) {
			return axisName == "Mouse ScrollWheel" ? scroll : 0;
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Host.loading = name;
		}

		/// <summary>
		/// Only sets Host.quit, which runFrame never checks, unlike Unity, which closes the player.
		/// </summary>
		public static void Quit() {
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Host.log.WriteLine(message);
		}

		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) {
		}
	}
}
