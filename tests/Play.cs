using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene through the example's own commands, as a player types them.
/// </summary>
static class Play {

	public static void start(string scene) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.register();
		Host.log = TextWriter.Null;
		Random.seed = 7;
		Host.start(scene);
		Program.run("frames 2");
	}

	public static void run(params string[] lines) {
		foreach(string line in lines) Program.run(line);
	}

	// the last drawn control with this text or style
	public static GUIControl control(string text) {
		return GUI.drawn.FindLast(c => c.text == text || c.style == text);
	}

	public static void click(string text) {
		GUIControl c = control(text);
		Program.run("click " + (c.rect.x + c.rect.width / 2) + " " + (c.rect.y + c.rect.height / 2));
	}

	// a click where Camera.main shows a point of the world
	public static void click(Vector3 point) {
		Vector3 p = Camera.main.WorldToScreenPoint(point);
		Program.run("click " + p.x + " " + (Screen.height - p.y));
	}

	public static T find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}
