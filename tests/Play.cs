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
		return GUI.drawn.FindLast(c => c.text == text || c.style == text || c.kind == text);
	}

	public static void click(string text) {
		click(control(text), 0.5f);
	}

	// a click at a part of a control's width, such as a Toolbar's tab, and a frame to show what it did
	static void click(GUIControl c, float across) {
		run("click " + (c.rect.x + c.rect.width * across) + " " + (c.rect.y + c.rect.height / 2), "frames 1");
	}

	// the market's tab by its index
	public static void tab(int index) {
		click(control("Toolbar"), (index + 0.5f) / 5);
	}

	// buys a market card, which puts the building down for placing
	public static GameObject buy(int index, string title) {
		click("marketIcon");
		tab(index);
		GUIControl card = control(title);
		click(GUI.drawn.FindLast(c => c.kind == "Button" && c.rect.x == card.rect.x), 0.5f);
		return GameObject.Find(title);
	}

	// buys, accepts and finishes a building for a gem; it is then selected
	public static GameObject build(int tab, string title) {
		GameObject o = buy(tab, title);
		click("acceptStyle");
		click("Upgrade Now 1 gem");
		run("wait 0.6");
		return o;
	}

	// a click where Camera.main shows a point of the world
	public static void click(Vector3 point) {
		Vector3 p = Camera.main.WorldToScreenPoint(point);
		run("click " + p.x + " " + (Screen.height - p.y), "frames 1");
	}

	// accepts the combat dialog and waits out the countdown, until the player is there
	public static GameObject fight() {
		click("combatIcon");
		click("Accept");
		run("wait 5.1");
		return GameObject.FindGameObjectWithTag("Player");
	}

	// moves the building camera to look at a point of the ground
	public static void look(float x, float z) {
		GameObject.Find("Camera").transform.position = new Vector3(x - 20, 40, z - 20);
	}

	public static T find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}
}
