/*
 * Drives the combat side of the "GamePlay" scene through the Play helper, with a fresh scene and
 * PlayerInformation for each test as xUnit builds a new instance per Fact. The constructor also
 * takes the WaveController from the StateController's combat objects, so tests can read and set
 * wave and kill counters directly. quiet stops waves and clears existing enemies so that a test
 * sees only what spawn places from the controller's enemy prefabs. unarmed stops a tower shooting,
 * and reaches checks that an enemy strikes only after arriving. Several tests swap Host.log for a
 * StringWriter to check that no exception was logged during the steps that follow.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CombatTests {
	PlayerInformation pi;
	WaveController wc;

	public CombatTests() {
		Play.start("GamePlay");
		pi = Play.find<PlayerInformation>("GameContent");
		// Index 5 of combatStateObjects holds the WaveController; the tests rely on that position.
		wc = GameObject.Find("StateController").GetComponent<StateController>().combatStateObjects[5].GetComponent<WaveController>();
	}

	// only the test's own enemies from here on
	void quiet() {
		// Disabling the controller stops new spawns. The frame lets the queued Destroy calls take
		// effect before the test spawns anything.
		wc.enabled = false;
		foreach(GameObject o in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(o);
		Play.run("frames 1");
	}

	GameObject spawn(int kind, float x, float z) {
		// Instantiate returns the copy of what it was given, so a GameObject prefab comes back as
		// a GameObject.
		return (GameObject)Object.Instantiate(wc.enemy[kind], new Vector3(x, 0, z), Quaternion.identity);
	}

	static int count(string name) {
		return System.Array.FindAll(Host.scene(), o => o.name == name).Length;
	}

	// a tower that shoots no more, so only the enemies' strikes change its hit points
	static void unarmed(GameObject tower) {
		tower.GetComponent<BuildingInformation>().radius.SetActive(false);
		tower.GetComponent<BuildingInformation>().radius = null;
	}

	// waits until the enemy reaches its target, while its target takes no strike
	static void reaches(EnemyAI ai, BuildingInformation target) {
		// The 1500-frame bound makes the test fail instead of hang. The hit points must not change
		// before arrival, and must have dropped 3 seconds after it.
		int hp = target.curHitPoint;
		for(int i = 0; i < 1500 && !ai.isReached; i++) Play.run("frames 1");
		Assert.True(ai.isReached);
		Assert.Equal(hp, target.curHitPoint);
		Play.run("wait 3");
		Assert.True(target.curHitPoint < hp);
	}

	static string shown(string name) {
		GUIText t = GameObject.Find(name).guiText;
		// A disabled GUIText counts as not shown and gives null, so tests can tell hidden text
		// from empty text.
		return t.enabled ? t.text : null;
	}

	[Fact]
	public void acceptSwapsTheSetsCountsDownAndSpawnsThePlayerAndCompanion() {
		// With a trained companion, combat also spawns a companion.
		pi.companion = true;
		Play.click("combatIcon");
		Assert.NotNull(Play.control("Accept"));
		// Accept swaps the sets: the building HUD is no longer found and the wave controller is.
		Play.click("Accept");
		Assert.Null(GameObject.Find("MarketHUD"));
		Assert.NotNull(GameObject.Find("WaveController"));
		Assert.Equal("Be Ready", shown("GUIBeReady"));
		// The countdown follows "Be Ready": "3" at 2.5 s, "2" at 3.5 s and "1" at 4.5 s, with no
		// player yet. By 5.1 s the text is gone and the player is at (190, 0, 46).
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

		// Key P brings the market HUD back, and key U leaves the StateController in its normal
		// state.
		Play.run("key P");
		Assert.NotNull(GameObject.Find("MarketHUD"));
		Play.run("key U");
		Assert.True(Play.find<StateController>("StateController").isNormal);
	}

	[Fact]
	public void wavesSpawnAtPortalsThenTheBossAndTheEndStopsTime() {
		Play.fight();
		// Two or three enemies have come when fight returns, and one more comes within 4 seconds.
		// The label shows the running count.
		int come = wc.wave1_No;
		Assert.InRange(come, 2, 3);
		Play.run("wait 4");
		Assert.Equal(come + 1, wc.wave1_No);
		Assert.NotNull(Play.control("current enemy in map: " + wc.wave1_No));
		// With 29 come, the next spawn is the boss, placed at portal1. The 250-frame loop waits
		// for that spawn, and no 31st follows in 4 seconds.
		wc.wave1_No = 29;
		for(int i = 0; i < 250 && wc.wave1_No == 29; i++) Play.run("frames 1");
		Assert.Equal(wc.portal1.transform.position, GameObject.Find("Boss(Clone)").transform.position);
		Play.run("wait 4");
		Assert.Equal(30, wc.wave1_No);

		// 30 kills plus one boss win the mission, which shows the tally and stops time. Returning
		// to the main menu sets timeScale back to 1.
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
		// A dead headquarters fails the mission within two frames.
		Play.find<BuildingInformation>("Head Quater").isDead = true;
		Play.run("frames 2");
		Assert.NotNull(Play.control("Mission Failed"));
	}

	[Fact]
	public void quitDialogStopsTimeAndAcceptReturnsToBuildingWithoutEnemiesOrPlayerAndCombatStartsAfresh() {
		pi.companion = true;
		Play.fight();
		Play.run("wait 3");
		// The kill count is set here so that the fresh combat below can be checked for resetting
		// it to 0.
		wc.enemyKilled = 2;
		Play.click("Quit");
		Assert.Equal(0, Time.timeScale);
		Play.click("Cancel");
		Assert.Equal(1, Time.timeScale);
		Play.click("Quit");
		int gold = pi.curGold;
		// Quitting costs 500 gold and brings back the building side with no enemy, player,
		// companion or accept dialog left.
		Play.click("Accept");
		Play.run("frames 2");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(gold - 500, pi.curGold);
		Assert.NotNull(GameObject.Find("MarketHUD"));
		Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.Null(GameObject.Find("Companion(Clone)"));
		Assert.Null(Play.control("Accept"));

		// A second combat starts over: exactly one companion exists, only the first wave or two
		// has come and kills are back at 0.
		Play.click("combatIcon");
		Play.click("Accept");
		Assert.Equal("Be Ready", shown("GUIBeReady"));
		Play.run("wait 5.1");
		Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
		Assert.Equal(1, count("Companion(Clone)"));
		Assert.InRange(wc.wave1_No, 1, 2);
		Assert.Equal(0, wc.enemyKilled);
	}

	[Fact]
	public void quittingDuringTheCountdownOrWhileThePlayerIsDeadLeavesNoCombatText() {
		Play.click("combatIcon");
		Play.click("Accept");
		Play.run("wait 2.5");
		// Quitting during the countdown leaves neither the ready text nor the count shown.
		Assert.Equal("3", shown("GUICounting"));
		Play.click("Quit");
		Play.click("Accept");
		Play.run("frames 2");
		Assert.Null(shown("GUIBeReady"));
		Assert.Null(shown("GUICounting"));

		// Killing the player shows "Respawn In". The two printDamage calls leave damage and
		// hit-point texts in the scene.
		Play.fight().GetComponent<CharacterInformation>().curHp = 0;
		Play.run("frames 1");
		Assert.Equal("Respawn In", shown("GUIBeReady"));
		Play.find<BuildingHPGUI>("Head Quater").printDamage(5, "");
		GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyHPGUI>().printDamage(5, "");
		Play.click("Quit");
		StringWriter log = new StringWriter();
		Host.log = log;
		// Quitting now must clear every HPText and DamageText clone and log no exception.
		Play.click("Accept");
		Play.run("frames 2");
		Assert.Null(shown("GUIBeReady"));
		Assert.Null(shown("GUICounting"));
		Assert.Equal(0, count("HPText(Clone)") + count("DamageText(Clone)"));
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void arrowsRunThePlayerAndKeysAttackUseTheSkillDieAndRevive() {
		GameObject player = Play.fight();
		quiet();
		Animator anim = player.GetComponent<Animator>();
		// One second of RightArrow carries the player from x 190 to between 198 and 200. After
		// release it is idle, and the combat camera sits over it at height 4.
		Play.run("hold RightArrow", "wait 1", "release RightArrow", "frames 10");
		Assert.InRange(player.transform.position.x, 198, 200);
		Assert.Equal("Idle", anim.state);
		Vector3 cam = GameObject.Find("CameraCombat").transform.position;
		Assert.Equal(new Vector3(player.transform.position.x, 4, player.transform.position.z), cam);

		// One, two or three F presses 10 frames apart give Attack1, Attack2 or Attack3. One second
		// later, the count of cubes present matches the length of the combo.
		Play.run("key F", "frames 10");
		Assert.Equal("Attack1", anim.state);
		Play.run("wait 1");
		Assert.Equal(1, count("AttackCube(Clone)"));
		Play.run("wait 3", "key F", "frames 10", "key F", "frames 10");
		Assert.Equal("Attack2", anim.state);
		Play.run("wait 1");
		Assert.Equal(2, count("AttackCube(Clone)"));
		Play.run("wait 3", "key F", "frames 10", "key F", "frames 10", "key F", "frames 10");
		Assert.Equal("Attack3", anim.state);
		Play.run("wait 1");
		Assert.Equal(3, count("AttackCube(Clone)"));
		Assert.Equal("Idle", anim.state);

		// G starts the skill, and X then gives exactly one cube.
		Play.run("wait 3", "key G", "frames 10");
		Assert.Equal("Skill1", anim.state);
		Play.run("key X");
		Assert.Equal(1, count("AttackCube(Clone)"));
		// 250 hit points draw the health bar 120 pixels wide. Key P plays Death and key U returns
		// to Idle.
		player.GetComponent<CharacterInformation>().curHp = 250;
		Play.run("frames 1");
		Assert.Equal(120, Play.control("healthStyle").rect.width);
		Play.run("key P", "frames 10");
		Assert.Equal("Death", anim.state);
		Play.run("key U", "frames 10");
		Assert.Equal("Idle", anim.state);
	}

	[Fact]
	public void attackDamageIsAMissAHitOrADoubledCrit() {
		Move move = Play.fight().GetComponent<Move>();
		int misses = 0, crits = 0;
		for(int i = 0; i < 300; i++) {
			// Each cube is renamed after it is read, because GameObject.Find returns the first
			// match and would otherwise keep finding the first cube.
			move.generateAttackCube();
			AttackCubeAdjustment cube = GameObject.Find("AttackCube(Clone)").GetComponent<AttackCubeAdjustment>();
			// A hit does 65 to 76 damage, a crit twice that (130 to 152) and a miss 0. Misses and
			// crits must each turn up 1 to 40 times in 300 rolls.
			cube.name = "rolled";
			if(cube.damageType == "miss") misses++;
			if(cube.damageType == "crit") crits++;
			if(cube.damageType == "miss") Assert.Equal(0, cube.damage);
			else if(cube.damageType == "crit") Assert.InRange(cube.damage, 130, 152);
			else Assert.InRange(cube.damage, 65, 76);
		}
		Assert.InRange(misses, 1, 40);
		Assert.InRange(crits, 1, 40);
	}

	[Fact]
	public void aCubeHurtsALiveEnemyTurnsItOnThePlayerAndAKillIsCounted() {
		GameObject player = Play.fight();
		quiet();
		// The spider stands 20 units ahead of the player at (190, 66) and is held still. A cube
		// from X takes its damage off the spider's 150 hit points and turns the spider on the
		// player.
		GameObject spider = spawn(0, 190, 66);
		spider.GetComponent<EnemyAI>().moveSpeed = 0;
		EnemyInformation ei = spider.GetComponent<EnemyInformation>();
		Play.run("key X");
		AttackCubeAdjustment cube = GameObject.Find("AttackCube(Clone)").GetComponent<AttackCubeAdjustment>();
		Play.run("wait 1");
		Assert.Equal(150 - cube.damage, ei.curHP);
		Assert.True(spider.GetComponent<EnemyAI>().isHitByPlayer);
		Assert.NotNull(Play.control("hpBar"));
		string text = GameObject.Find("DamageText(Clone)").guiText.text;
		// The damage text has one of three forms: Miss, "- n" or "Crit - n".
		Assert.Contains(text, new[] { "Miss", "- " + cube.damage, "Crit - " + cube.damage });

		// At 1 hit point, up to five strikes kill the spider. Its death clip plays, its AI stops
		// and the kill is counted once; further damage does not count it again.
		ei.curHP = 1;
		for(int i = 0; i < 5 && !ei.isDead; i++) Play.run("key X", "wait 1");
		Assert.True(ei.isDead);
		Assert.Equal("death1", spider.animation.clip);
		Assert.False(spider.GetComponent<EnemyAI>().enabled);
		Assert.Equal(1, wc.enemyKilled);
		spider.GetComponent<EnemyHPGUI>().printDamage(5, "");
		Assert.Equal(1, wc.enemyKilled);
		// The body is still present at 4.5 s and removed by 5.1 s.
		Play.run("wait 4.5");
		Assert.False(spider == null);
		Play.run("wait 0.6");
		Assert.True(spider == null);

		// Damage to the boss, enemy 3, counts toward curBoss and not toward enemyKilled.
		GameObject boss = spawn(3, 150, 150);
		Play.run("frames 1");
		boss.GetComponent<EnemyHPGUI>().printDamage(1000, "");
		Assert.Equal(1, wc.curBoss);
		Assert.Equal(1, wc.enemyKilled);
	}

	[Fact]
	public void enemyStrikesTheNearestLiveTowerThenMakesForTheHeadquarters() {
		GameObject tower = Play.build(1, "Archer Tower");
		// The spider starts 20 units from the tower and stops 5 to 7 units short of it, at x 125
		// to 127.
		tower.transform.position = new Vector3(120, 0, 60);
		Play.fight();
		quiet();
		unarmed(tower);
		GameObject spider = spawn(0, 140, 60);
		EnemyAI ai = spider.GetComponent<EnemyAI>();
		Play.run("wait 3");
		Assert.Equal(tower, ai.nearestTower);
		Assert.True(ai.isReached);
		Assert.InRange(spider.transform.position.x, 125, 127);
		BuildingInformation bi = tower.GetComponent<BuildingInformation>();
		Play.run("wait 2");
		// The tower's 500 hit points drop unless the strike missed.
		Assert.True(bi.curHitPoint < 500 || GameObject.Find("HPText(Clone)").guiText.text == "Miss");
		Assert.NotNull(Play.control("hpBar"));
		// At 1 hit point the tower falls within 4 seconds. The spider then heads for the
		// headquarters at (150, 110) and is within 50 units of it 2 seconds later.
		bi.curHitPoint = 1;
		Play.run("wait 4");
		Assert.True(tower == null);
		Assert.True(ai.isChasingHeadQuater);
		Play.run("wait 2");
		Assert.True(Vector3.Distance(spider.transform.position, new Vector3(150, 0, 110)) < 50);

		BuildingHPGUI hq = Play.find<BuildingHPGUI>("Head Quater");
		// 5000 damage is more than the headquarters' 2000 hit points and kills it within a frame.
		hq.deductHP(5000);
		Play.run("frames 1");
		Assert.True(Play.find<BuildingInformation>("Head Quater").isDead);
	}

	[Fact]
	public void anEnemyWalksOnPastTheHeadquartersOnItsWayAndStrikesItsTowerOnReachingIt() {
		GameObject tower = Play.build(1, "Archer Tower");
		tower.transform.position = new Vector3(109, 0, 77);
		Play.fight();
		quiet();
		unarmed(tower);
		// From (190, 140) the spider passes the headquarters at (150, 110) on its way to the tower
		// at (109, 77) and strikes only on arriving.
		EnemyAI ai = spawn(0, 190, 140).GetComponent<EnemyAI>();
		reaches(ai, tower.GetComponent<BuildingInformation>());
		Assert.True(Vector3.Distance(ai.transform.position, tower.transform.position) < 10);
	}

	[Fact]
	public void whenItsTowerFallsAnEnemyMakesForAnotherAndStrikesItOnReachingIt() {
		pi.gem = 5;
		GameObject near = Play.build(1, "Archer Tower");
		GameObject far = Play.build(1, "Frost Tower");
		// From the spider at (140, 60), the near tower is 20 units away and the far one about 45,
		// so the near one is struck first.
		near.transform.position = new Vector3(120, 0, 60);
		far.transform.position = new Vector3(120, 0, 100);
		Play.fight();
		quiet();
		unarmed(near);
		unarmed(far);
		EnemyAI ai = spawn(0, 140, 60).GetComponent<EnemyAI>();
		Play.run("wait 3");
		Assert.True(ai.isReached);
		near.GetComponent<BuildingInformation>().curHitPoint = 1;
		StringWriter log = new StringWriter();
		Host.log = log;
		// The loop waits up to 250 frames for the near tower to go. One more frame lets the spider
		// pick the far tower, which it has not reached yet.
		for(int i = 0; i < 250 && near != null; i++) Play.run("frames 1");
		Play.run("frames 1");
		Assert.Equal(far, ai.nearestTower);
		Assert.False(ai.isReached);
		reaches(ai, far.GetComponent<BuildingInformation>());
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void enemyGoesForANearPlayerStrikesUnlessItGotAwayAndLeavesItDead() {
		GameObject player = Play.fight();
		quiet();
		CharacterInformation ci = player.GetComponent<CharacterInformation>();
		// The spider spawns 14 units from the player and targets it within a frame.
		GameObject spider = spawn(0, 190, 60);
		EnemyAI ai = spider.GetComponent<EnemyAI>();
		Play.run("frames 1");
		Assert.True(ai.isHitByPlayer);
		Play.run("wait 4");
		Assert.True(ai.isReached);
		Assert.True(ci.curHp < 500 || GameObject.Find("HPText(Clone)").guiText.text == "Miss");
		// The hit text is drawn in the red of Color(255, 0, 0, 1), whose red channel is 255.
		Assert.Equal(new Color(255, 0, 0, 1).r, GameObject.Find("HPText(Clone)").guiText.material.color.r);

		// At 30 units away the held spider still targets the player but cannot reach it, so no
		// damage is done in 2 seconds. At 40 units it lets the player go.
		ai.moveSpeed = 0;
		player.transform.position = new Vector3(190, 0, 30);
		Play.run("frames 1");
		Assert.True(ai.isHitByPlayer);
		float hp = ci.curHp;
		Play.run("wait 2");
		Assert.Equal(hp, ci.curHp);
		player.transform.position = new Vector3(190, 0, 20);
		Play.run("frames 1");
		Assert.False(ai.isHitByPlayer);

		// A dead player starts a respawn countdown of 3, 2, 1, and the spider turns to the
		// headquarters. By 3.1 s the player is back with 500 hit points.
		player.transform.position = spider.transform.position;
		ai.isReached = true;
		ci.curHp = 0;
		Play.run("frames 1");
		Assert.True(ci.isDead);
		Assert.Equal("Respawn In", GameObject.Find("GUIBeReady").guiText.text);
		Assert.Equal("3", shown("GUICounting"));
		Play.run("wait 1");
		Assert.Equal("2", shown("GUICounting"));
		Play.run("wait 1");
		Assert.Equal("1", shown("GUICounting"));
		Assert.True(ai.isChasingHeadQuater);
		player.transform.position = new Vector3(190, 0, 20);
		Play.run("wait 1.1");
		Assert.False(ci.isDead);
		Assert.Equal(500, ci.curHp);
		Assert.Null(shown("GUICounting"));
	}

	[Fact]
	public void whenThePlayerDiesAnEnemyStrikingItReachesItsTowerBeforeItStrikes() {
		GameObject tower = Play.build(1, "Archer Tower");
		tower.transform.position = new Vector3(170, 0, 60);
		GameObject player = Play.fight();
		quiet();
		unarmed(tower);
		// The spider starts 14 units from the player and 20 from the tower, so it goes for the
		// player first.
		EnemyAI ai = spawn(0, 190, 60).GetComponent<EnemyAI>();
		Play.run("wait 4");
		Assert.True(ai.isHitByPlayer && ai.isReached);
		// The player is moved away before dying. Within two frames the spider clears both flags
		// and has to reach the tower before it strikes.
		player.transform.position = new Vector3(200, 0, 20);
		player.GetComponent<CharacterInformation>().curHp = 0;
		Play.run("frames 2");
		Assert.False(ai.isHitByPlayer || ai.isReached);
		reaches(ai, tower.GetComponent<BuildingInformation>());
	}

	[Fact]
	public void towersShootEnemiesInRangeAndFlameAndFrostArrowsBurnAndFreeze() {
		pi.gem = 5;
		GameObject archer = Play.build(1, "Archer Tower");
		GameObject flame = Play.build(1, "Flame Tower");
		GameObject frost = Play.build(1, "Frost Tower");
		// Each spider below is placed 12 units from its tower and held still.
		archer.transform.position = new Vector3(80, 0, 60);
		flame.transform.position = new Vector3(80, 0, 160);
		frost.transform.position = new Vector3(220, 0, 160);
		Play.fight();
		quiet();
		Assert.True(archer.GetComponent<BuildingInformation>().radius.activeInHierarchy);
		GameObject[] near = { spawn(0, 92, 60), spawn(0, 92, 160), spawn(0, 208, 160) };
		foreach(GameObject o in near) o.GetComponent<EnemyAI>().moveSpeed = 0;
		// The archer has not struck by 0.9 s. By 1.3 s its arrow has taken 30, while the flame
		// arrow has taken 40 and set the spider burning.
		Play.run("wait 0.9");
		Assert.Equal(150, near[0].GetComponent<EnemyInformation>().curHP);
		Play.run("wait 0.4");
		Assert.Equal(120, near[0].GetComponent<EnemyInformation>().curHP);
		Assert.Equal(110, near[1].GetComponent<EnemyInformation>().curHP);
		Assert.True(near[1].GetComponent<EffectControl>().burn.activeSelf);
		Assert.True(near[2].GetComponent<EffectControl>().frost.activeSelf);
		Assert.False(near[0].GetComponent<EffectControl>().isBurn);
		// A second archer arrow by 2.8 s takes the spider from 120 to 90.
		Play.run("wait 1.5");
		Assert.Equal(90, near[0].GetComponent<EnemyInformation>().curHP);
	}

	[Fact]
	public void companionFightsANearEnemyAndFollowsThePlayer() {
		pi.companion = true;
		GameObject player = Play.fight();
		quiet();
		GameObject companion = GameObject.Find("Companion(Clone)");
		// The spider is held 25 units from the player. Within 2 seconds the companion fights it
		// from 4 units or closer and hurts it over the next 6.
		GameObject spider = spawn(0, 215, 46);
		spider.GetComponent<EnemyAI>().moveSpeed = 0;
		Play.run("wait 2");
		Assert.True(companion.GetComponent<AIFighting>().enabled);
		Assert.True(Vector3.Distance(companion.transform.position, spider.transform.position) <= 4);
		EnemyInformation ei = spider.GetComponent<EnemyInformation>();
		Play.run("wait 6");
		Assert.True(ei.curHP < 150);
		// Once the spider is dead, the companion stops fighting within two frames and searches. It
		// settles 14 to 15 units from the player.
		ei.curHP = 0;
		ei.isDead = true;
		Play.run("frames 2");
		Assert.False(companion.GetComponent<AIFighting>().enabled);
		Play.run("wait 2");
		Assert.True(companion.GetComponent<AISearching>().enabled);
		Assert.InRange(Vector3.Distance(companion.transform.position, player.transform.position), 14, 15.01f);
		// Moving the player 54 units away makes the companion approach again and settle back at 14
		// to 15 units.
		player.transform.position = new Vector3(190, 0, 100);
		Play.run("frames 2");
		Assert.True(companion.GetComponent<AIApproaching>().isApproachPlayer);
		Play.run("wait 6");
		Assert.InRange(Vector3.Distance(companion.transform.position, player.transform.position), 14, 15.01f);
	}

	[Fact]
	public void waypointSpiderWalksTheWaypointsThenStrikesTheHeadquarters() {
		Play.fight();
		quiet();
		GameObject spider = spawn(1, 190, 170);
		AIEnemySearching searching = spider.GetComponent<AIEnemySearching>();
		// Spawned at (190, 170), enemy 1 reaches waypoint 1 by 3 s, 2 by 6.8 s and 3 by 10.5 s,
		// close to (160, 130). It then fights.
		Play.run("wait 3");
		Assert.Equal(1, searching.curWayPoint);
		Play.run("wait 3.8");
		Assert.Equal(2, searching.curWayPoint);
		Play.run("wait 3.7");
		Assert.Equal(3, searching.curWayPoint);
		Assert.True(Vector3.Distance(new Vector3(160, 0, 130), spider.transform.position) < 3);
		AIEnemyCombat combat = spider.GetComponent<AIEnemyCombat>();
		Assert.True(combat.enabled);
		BuildingInformation hq = Play.find<BuildingInformation>("Head Quater");
		int[] after = new int[2];
		// Two 2.5-second samples allow for misses: the headquarters must be below its 2000 by the
		// first, or drop between the two.
		for(int i = 0; i < 2; i++) {
			Play.run("wait 2.5");
			after[i] = hq.curHitPoint;
		}
		Assert.True(after[0] < 2000 || after[1] < after[0]);

		// a hit stops the strikes until hit1 ends, then the spider strikes the headquarters again
		StringWriter log = new StringWriter();
		Host.log = log;
		// Holding V for five frames hits the spider. The headquarters takes no strike for 1.9 s,
		// then does within 2.6 s more.
		Play.run("hold V", "frames 5", "release V");
		Assert.True(combat.isHitted);
		int hp = hq.curHitPoint;
		Play.run("wait 1.9");
		Assert.Equal(hp, hq.curHitPoint);
		Play.run("wait 2.6");
		Assert.True(hq.curHitPoint < hp);
		Assert.DoesNotContain("Exception", log.ToString());
	}

	[Fact]
	public void chasingSpiderRunsAtANearLivePlayerAndStrikesItWithinReach() {
		GameObject player = Play.fight();
		quiet();
		CharacterInformation ci = player.GetComponent<CharacterInformation>();
		// Enemy 2 spawns 80 units from the player and stays put while searching.
		GameObject spider = spawn(2, 190, 126);
		Play.run("wait 1");
		Assert.True(spider.GetComponent<AISearching_Spider>().enabled);
		Assert.Equal(new Vector3(190, 0, 126), spider.transform.position);
		// At 34 units it approaches, and within 5.5 s it is fighting from 3 units or closer, with
		// damage done in the next 4.
		spider.transform.position = new Vector3(190, 0, 80);
		Play.run("frames 2");
		Assert.True(spider.GetComponent<AIApproaching_Spider>().enabled);
		Play.run("wait 5.5");
		Assert.True(spider.GetComponent<AICombat_Spider>().enabled);
		Assert.True(Vector3.Distance(spider.transform.position, player.transform.position) <= 3);
		Play.run("wait 4");
		Assert.True(ci.curHp < 500);
		// With the player 60 units away, the spider goes back to approaching and stops fighting.
		player.transform.position = new Vector3(190, 0, 20);
		Play.run("wait 2.5");
		Assert.True(spider.GetComponent<AIApproaching_Spider>().enabled);
		Assert.False(spider.GetComponent<AICombat_Spider>().enabled);
	}

	[Fact]
	public void aClickOnTheGroundPutsAMarkerThatThePlayerWalksInto() {
		GameObject player = Play.fight();
		quiet();
		// The marker lands straight ahead of the player at x 190, with z between 60 and 62, 14 to
		// 16 units from the start.
		Play.run("click 640 360", "frames 1");
		GameObject marker = GameObject.Find("MoveTarget(Clone)");
		Assert.InRange(marker.transform.position.z, 60, 62);
		Assert.Equal(190, marker.transform.position.x, 1);
		// The marker is still there after one second of walking and gone after two, once the
		// player reaches it.
		Play.run("hold UpArrow", "wait 1", "frames 1");
		Assert.False(marker == null);
		Play.run("wait 1", "release UpArrow", "frames 1");
		Assert.True(marker == null);
	}
}
