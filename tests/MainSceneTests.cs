/*
 * Drives the main scene through its menu and a showcase click, checking labels, quit, animation
 * clips and effect timing.
 */
using UnityEngine;
using Xunit;

public class MainSceneTests {

	[Fact]
	public void menuStartsTheGameAndQuits() {
		Play.start("MainScene");
		Play.click("Instruction");
		Assert.NotNull(GameObject.Find("MainMenu"));
		Play.click("Quit");
		Assert.True(Host.quit);

		// Restarted so that the game path begins from the menu again.
		Play.start("MainScene");
		Play.click("Start Game");
		Play.run("frames 2");
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.Equal("3000/5000", Play.control("goldLabel").text);
		Assert.Equal("5", Play.control("gemLabel").text);
	}

	[Fact]
	public void showcaseAttacksSpawnsItsEffectAndIdles() {
		Play.start("MainScene");
		Animation showcase = Play.find<Animation>("Showcase");
		Play.click(new Vector3(-4, 0.5f, 0));
		Assert.Equal("attack", showcase.clip);
		// The waits add up, so the effect must spawn between 0.3 and 0.5 seconds after the click,
		// return to idle by 1.1 and be removed by 1.6.
		Play.run("wait 0.3");
		Assert.Null(GameObject.Find("Effect(Clone)"));
		Play.run("wait 0.2");
		Assert.NotNull(GameObject.Find("Effect(Clone)"));
		Play.run("wait 0.6");
		Assert.Equal("idle", showcase.clip);
		Play.run("wait 0.5");
		Assert.Null(GameObject.Find("Effect(Clone)"));

		string seen = "";
		// Polls at most 3000 frames for idle1 or idle2.
		for(int i = 0; i < 3000 && seen == ""; i++) {
			Play.run("frames 1");
			if(showcase.clip == "idle1" || showcase.clip == "idle2") seen = showcase.clip;
		}
		Assert.NotEqual("", seen);
	}
}
