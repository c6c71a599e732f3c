using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: starts a scene, as Unity would load it, and runs its frames from commands typed
/// one a line, until input ends or the game quits. Debug.Log goes to standard error.
/// </summary>
public static class Program {

	public static void Main(string[] args) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.register();
		Host.start(args.Length > 0 ? args[0] : "MainScene");
		string line;
		while(!Host.quit && (line = Console.ReadLine()) != null) {
			Console.Write(run(line));
		}
	}

	public static string run(string line) {
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(word.Length == 0) return "";
		try {
			switch(word[0]) {
			case "frames":
				frames(int.Parse(word[1]));
				break;
			case "wait":
				frames((int)Math.Round(float.Parse(word[1]) / Host.step));
				break;
			case "key":
				Host.press(key(word[1]));
				frames(1);
				Host.release(key(word[1]));
				break;
			case "hold":
				Host.press(key(word[1]));
				break;
			case "release":
				Host.release(key(word[1]));
				break;
			case "click":
				Host.click(float.Parse(word[1]), float.Parse(word[2]));
				frames(1);
				break;
			case "move":
				Host.moveMouse(float.Parse(word[1]), float.Parse(word[2]));
				break;
			case "scroll":
				Host.scroll(float.Parse(word[1]));
				frames(1);
				break;
			case "screen":
				return screen();
			case "objects":
				return objects();
			default:
				return "unknown command: " + word[0] + "\n";
			}
		} catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			return "cannot read: " + line + "\n";
		}
		return Host.quit ? "quit\n" : "";
	}

	static KeyCode key(string name) {
		return (KeyCode)Enum.Parse(typeof(KeyCode), name);
	}

	static void frames(int count) {
		for(int i = 0; i < count && !Host.quit; i++) Host.runFrame();
	}

	// what the last frame drew: a line a GUI control, then a line a shown GUIText
	static string screen() {
		StringBuilder s = new StringBuilder();
		foreach(GUIControl c in GUI.drawn) {
			s.Append(c.kind + " " + c.rect + " \"" + c.text + "\"" + (c.style == "" ? "" : " " + c.style) + "\n");
		}
		foreach(GameObject o in Host.scene()) {
			GUIText t = o.guiText;
			if(t != null && t.enabled && o.activeInHierarchy) s.Append("GUIText " + o.name + " \"" + t.text + "\"\n");
		}
		return s.ToString();
	}

	// each active object that has a script or a tag, or is a child of one that is listed: where it
	// is, where Camera.main shows it, and the clip or animator state it plays
	static string objects() {
		StringBuilder s = new StringBuilder();
		foreach(GameObject o in Host.scene()) {
			if(!listed(o)) continue;
			s.Append(o.name + " [" + o.tag + "] at " + o.transform.position);
			Vector3 p = Camera.main == null ? Vector3.zero : Camera.main.WorldToScreenPoint(o.transform.position);
			if(p.z > 0) s.Append(" screen (" + Math.Round(p.x) + ", " + Math.Round(Screen.height - p.y) + ")");
			if(o.animation != null && o.animation.clip != null) s.Append(" playing " + o.animation.clip);
			if(o.GetComponent<Animator>() != null) s.Append(" state " + o.GetComponent<Animator>().state);
			s.Append("\n");
		}
		return s.ToString();
	}

	static bool listed(GameObject o) {
		Transform parent = o.transform.parent;
		return o.activeInHierarchy && (o.tag != "Untagged" || o.GetComponent<MonoBehaviour>() != null || (parent != null && listed(parent.gameObject)));
	}
}
