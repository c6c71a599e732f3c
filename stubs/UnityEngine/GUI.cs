// Stand-in for the Unity engine: immediate-mode GUI. What OnGUI draws in a frame is kept as the
// screen, and a click makes the topmost control under it answer.
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIStyle {
		public string name = "";
	}

	public class GUISkin {
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUIText : Behaviour {
		public string text = "";
		public Vector2 pixelOffset;
		Material mat;

		public Material material {
			get {
				if(mat == null) mat = new Material();
				return mat;
			}
		}
	}

	public class GUIControl {
		public string kind, text, style;
		public Rect rect;
		internal Rect clip;
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static List<GUIControl> drawn = new List<GUIControl>();

		class Pending {
			public Rect rect;
			public WindowFunction function;
			public int id;
			public string text;
			public GUIStyle style;
		}

		static List<Pending> windows = new List<Pending>();
		static Stack<Rect> areas = new Stack<Rect>();
		static Vector2 offset, click;
		static Rect clip;
		static int target = -1;

		// Unity runs OnGUI for the layout and again for the click: the first pass finds the control
		// that the click lands on, the second lets it answer; a Box or a Label takes no click
		internal static void draw() {
			target = -1;
			click = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			pass();
			if(!Input.mouseDown) return;
			target = drawn.FindLastIndex(c => c.kind != "Box" && c.kind != "Label" && c.clip.Contains(click) && c.rect.Contains(click));
			pass();
		}

		static void pass() {
			drawn = new List<GUIControl>();
			windows.Clear();
			offset = Vector2.zero;
			clip = new Rect(0, 0, Screen.width, Screen.height);
			foreach(GameObject o in Host.objects.ToArray()) {
				foreach(Component c in o.components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if(b == null || !Host.running(b)) continue;
					Host.prepare(b);
					Host.send(b, "OnGUI");
				}
			}
			foreach(Pending w in windows) {
				offset = Vector2.zero;
				clip = new Rect(0, 0, Screen.width, Screen.height);
				add("Window", w.rect, w.text, w.style);
				offset = new Vector2(w.rect.x, w.rect.y);
				clip = w.rect;
				w.function(w.id);
			}
		}

		static bool add(string kind, Rect rect, string text, GUIStyle style) {
			Rect r = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
			drawn.Add(new GUIControl { kind = kind, rect = r, text = text, style = style == null ? "" : style.name, clip = clip });
			return drawn.Count - 1 == target;
		}

		public static void Box(Rect position, string text) {
			add("Box", position, text, null);
		}

		public static void Box(Rect position, string text, GUIStyle style) {
			add("Box", position, text, style);
		}

		public static void Label(Rect position, string text) {
			add("Label", position, text, null);
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			add("Label", position, text, style);
		}

		public static bool Button(Rect position, string text) {
			return add("Button", position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			return add("Button", position, text, style);
		}

		public static int Toolbar(Rect position, int selected, string[] texts) {
			if(add("Toolbar", position, string.Join("|", texts), null)) {
				Rect r = drawn[target].rect;
				return (int)((click.x - r.x) / (r.width / texts.Length));
			}
			return selected;
		}

		// the function runs after every script's OnGUI, on top of the rest
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) {
			windows.Add(new Pending { id = id, rect = clientRect, function = func, text = text, style = style });
			return clientRect;
		}

		public static void BeginGroup(Rect position) {
			begin(position, Vector2.zero);
		}

		public static void EndGroup() {
			end();
		}

		/// <summary>
		/// Returns scrollPosition unchanged and ignores viewRect, so wheel or drag never scrolls
		/// here, unlike Unity, which updates the position from input.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			begin(position, scrollPosition);
			return scrollPosition;
		}

		public static void EndScrollView() {
			end();
		}

		static void begin(Rect position, Vector2 scrolled) {
			areas.Push(clip);
			areas.Push(new Rect(offset.x, offset.y, 0, 0));
			Rect r = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			float left = System.Math.Max(r.x, clip.x), top = System.Math.Max(r.y, clip.y);
			clip = new Rect(left, top, System.Math.Min(r.x + r.width, clip.x + clip.width) - left, System.Math.Min(r.y + r.height, clip.y + clip.height) - top);
			offset = new Vector2(r.x - scrolled.x, r.y - scrolled.y);
		}

		static void end() {
			Rect o = areas.Pop();
			offset = new Vector2(o.x, o.y);
			clip = areas.Pop();
		}
	}
}
