using UnityEngine;
using Xunit;

public class CombatTests {
	PlayerInformation pi;
	WaveController wc;

	public CombatTests() {
		Play.start("GamePlay");
		pi = Play.find<PlayerInformation>("GameContent");
		wc = GameObject.Find("StateController").GetComponent<StateController>().combatStateObjects[5].GetComponent<WaveController>();
	}

	static string shown(string name) {
		GUIText t = GameObject.Find(name).guiText;
		return t.enabled ? t.text : null;
	}

	[Fact]
	public void acceptSwapsTheSetsCountsDownAndSpawnsThePlayerAndCompanion() {
		pi.companion = true;
		Play.click("combatIcon");
		Assert.NotNull(Play.control("Accept"));
		Play.click("Accept");
		Assert.Null(GameObject.Find("MarketHUD"));
		Assert.NotNull(GameObject.Find("WaveController"));
		Assert.Equal("Be Ready", shown("GUIBeReady"));
		Play.run("wait 2.5");
		Assert.Equal("3", shown("GUICounting"));
		Play.run("wait 1");
		Assert.Equal("2", shown("GUICounting"));
		Play.run("wait 1");
		Assert.Equal("1", shown("GUICounting"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Play.run("wait 0.6");
		Assert.Null(shown("GUICounting"));
		Assert.Equal(new Vector3(190, 0, 46), GameObject.Find("Player(Clone)").transform.position);
		Assert.NotNull(GameObject.Find("Companion(Clone)"));

		Play.run("key P");
		Assert.NotNull(GameObject.Find("MarketHUD"));
		Play.run("key U");
		Assert.True(Play.find<StateController>("StateController").isNormal);
	}

	[Fact]
	public void wavesSpawnAtPortalsThenTheBossAndTheEndStopsTime() {
		Play.fight();
		int come = wc.wave1_No;
		Assert.InRange(come, 2, 3);
		Play.run("wait 4");
		Assert.Equal(come + 1, wc.wave1_No);
		Assert.NotNull(Play.control("current enemy in map: " + wc.wave1_No));
		wc.wave1_No = 29;
		for(int i = 0; i < 250 && wc.wave1_No == 29; i++) Play.run("frames 1");
		Assert.Equal(wc.portal1.transform.position, GameObject.Find("Boss(Clone)").transform.position);
		Play.run("wait 4");
		Assert.Equal(30, wc.wave1_No);

		wc.enemyKilled = 30;
		wc.curBoss = 1;
		Play.run("frames 2");
		Assert.NotNull(Play.control("Mission Complete"));
		Assert.NotNull(Play.control("Enemy killed: 30/30"));
		Assert.Equal(0, Time.timeScale);
		Play.click("Return Main Menu");
		Assert.NotNull(GameObject.Find("MainMenu"));
		Assert.Equal(1, Time.timeScale);

		Play.click("Start Game");
		Play.fight();
		Play.find<BuildingInformation>("Head Quater").isDead = true;
		Play.run("frames 2");
		Assert.NotNull(Play.control("Mission Failed"));
	}

	[Fact]
	public void quitDialogStopsTimeAndAcceptReturnsToBuildingWithoutEnemiesOrPlayer() {
		Play.fight();
		Play.run("wait 3");
		Play.click("Quit");
		Assert.Equal(0, Time.timeScale);
		Play.click("Cancel");
		Assert.Equal(1, Time.timeScale);
		Play.click("Quit");
		Play.click("Accept");
		Play.run("frames 2");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(GameObject.Find("MarketHUD"));
		Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
	}
}
