/*
 * Builds the two scenes in code and registers their builders with Host.addLevel, so Host.start or
 * a level load runs mainScene or gamePlay after the previous scene's objects are removed. Small
 * helpers place root objects, add children that start active or not, attach components by type
 * with an enabled flag, and turn templates into prefabs that Host.prefab keeps out of the frame
 * loop. gamePlay creates the shared pieces first and passes them into the building, card, tower,
 * enemy and player helpers. It then deactivates the combat objects it lists on the
 * StateController.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: Unity loads MainScene and GamePlay from scene files with the values set in the
/// inspector; here they are built in code, after shared/scenes.md. Art is a blank placeholder: a
/// GUIStyle named after its field, a model as an empty child with an Animation.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Must run before Host.start: load calls the builder stored under the scene name, so an
	/// unregistered name throws KeyNotFoundException, and registering a name twice keeps the later
	/// builder.
	/// </summary>
	public static void register() {
		Host.addLevel("MainScene", mainScene);
		Host.addLevel("GamePlay", gamePlay);
	}

	static GameObject make(string name, float x, float y, float z) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// An inactive child (Select, Light, Burn, Radius and the like) gets no Awake, Start or Update,
	/// since Host.awake and Host.running both check activeInHierarchy.
	/// </summary>
	static GameObject child(GameObject parent, string name, bool active) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	// a prefab lies outside the scene, for Instantiate to copy
	static GameObject prefab(string name) {
		GameObject o = new GameObject(name);
		// Host.prefab takes out only the children the object has at this call, so card calls
		// Host.prefab itself once building has attached all of them.
		Host.prefab(o);
		return o;
	}

	static Component add(GameObject o, Type type, bool enabled) {
		Component c = o.AddComponent(type);
		if(c is Behaviour) ((Behaviour)c).enabled = enabled;
		foreach(FieldInfo f in type.GetFields()) {
			if(f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
		}
		return c;
	}

	static T add<T>(GameObject o) where T : Component {
		return (T)add(o, typeof(T), true);
	}

	static BoxCollider box(GameObject o, float width, float height, bool isTrigger) {
		BoxCollider c = o.AddComponent<BoxCollider>();
		// Width serves both x and z, so every box has a square footprint. The centre stays 0.5 up
		// whatever the height, so only height 1 puts the base on the origin: height 2 spans -0.5
		// to 1.5 in local units.
		c.size = new Vector3(width, height, width);
		c.center = new Vector3(0, 0.5f, 0);
		c.isTrigger = isTrigger;
		return c;
	}

	static GameObject particles(GameObject parent, string name) {
		GameObject o = child(parent, name, true);
		o.AddComponent<ParticleSystem>();
		return o;
	}

	static void mainScene() {
		GameObject view = make("Main Camera", 0, 1, -10);
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		add<MainGameGUI>(make("MainMenu", 0, 0, 0));
		GameObject showcase = make("Showcase", 3, 0, 0);
		showcase.AddComponent<Animation>();
		add<ShowOffAnimation>(showcase);
		GameObject effect = prefab("Effect");
		effect.AddComponent<ParticleSystem>();
		GameObject button = make("AttackButton", -4, 0, 0);
		box(button, 2, 1, false);
		Button b = add<Button>(button);
		b.objectToAnimate = showcase.transform;
		b.effectToPlay = effect.transform;
	}

	/// <summary>
	/// Later objects need earlier ones, so the order matters: hpText and damageText come before
	/// buildings and enemies, hq before the waypoint spider's approach, combatCamera before
	/// clickToMove.cam, and the waypoints before the walker.
	/// </summary>
	static void gamePlay() {
		PlayerInformation pi = add<PlayerInformation>(make("GameContent", 0, 0, 0));
		pi.curGold = 3000;
		pi.maxGold = 5000;
		pi.curResource = 200;
		pi.maxResource = 1000;
		pi.gem = 5;
		pi.maxNumberOfGG = 2;
		pi.maxNumberOfBR = 1;
		pi.maxNumberOfGS = 1;
		pi.maxNumberOfTower = 5;

		GameObject state = make("StateController", 0, 0, 0);
		StateController sc = add<StateController>(state);
		add<testing>(state).game = state;
		sc.isNormal = true;
		sc.beReady = make("GUIBeReady", 0, 0, 0);
		((GUIText)add(sc.beReady, typeof(GUIText), false)).text = "Be Ready";
		sc.counitng = make("GUICounting", 0, 0, 0);
		add(sc.counitng, typeof(GUIText), false);

		GameObject rig = make("Camera", 130, 40, 90);
		add<CameraMovement>(rig);
		GameObject view = child(rig, "Main Camera", true);
		view.tag = "MainCamera";
		view.transform.localRotation = Quaternion.Euler(54.74f, 45, 0);
		view.AddComponent<Camera>();
		// The slab spans y -1 to 0, its top level with the headquarters at y 0, and its width of
		// 400 covers x -50 to 350 and z -90 to 310.
		box(make("Terrain", 150, -1, 110), 400, 1, false);

		GameObject damageText = prefab("DamageText");
		add<GUIText>(damageText);
		add<DamageAdjustment>(damageText);
		GameObject hpText = prefab("HPText");
		add<GUIText>(hpText);
		add<HPAdjustment>(hpText);

		// Made by building rather than card, the headquarters stays in the scene, tagged
		// MainBuilding, with no PrepareToBuild script or Rigidbody. Its scale of 12, 8, 12
		// replaces building's 8, 6, 8, and it starts at level 1 with 2000 hit points and with
		// NormalStateBuild and Selected on.
		GameObject hq = building("Head Quater", "MainBuilding", typeof(BuildingInProgressHeadQuater), typeof(NormalStateBuildHeadQuater), hpText);
		hq.transform.position = new Vector3(150, 0, 110);
		hq.transform.localScale = new Vector3(12, 8, 12);
		BuildingInformation hqi = hq.GetComponent<BuildingInformation>();
		hqi.level = 1;
		hqi.hitPoint = hqi.curHitPoint = 2000;
		hqi.state = "Normal";
		hq.GetComponent<NormalStateBuild>().enabled = true;
		hq.GetComponent<Selected>().enabled = true;

		GameObject market = make("MarketHUD", 0, 0, 0);
		add<MarketHUD>(market);
		MarketDisplayer md = add<MarketDisplayer>(market);
		// The order of these arrays is relied on: economics[0] must be the Gold Generator for the
		// lines just below, and towers[1] and towers[2] the Flame and Frost towers.
		md.economics = new GameObject[] {
			card("Gold Generator", 500, 20, typeof(PrepareToBuildGoldGenerator), typeof(BuildingInProgressGoldGenerator), typeof(NormalStateBuildGoldGenerator), hpText),
			card("Gold Storage", 800, 25, typeof(PrepareToBuildGoldStorage), typeof(BuildingInProgressGoldStorage), typeof(NormalStateBuildGoldStorage), hpText),
			card("Barrack", 1000, 30, typeof(PrepareToBuildBarrack), typeof(BuildingInProgressBarrack), typeof(NormalStateBuildBarrack), hpText)
		};
		NormalStateBuildGoldGenerator generator = md.economics[0].GetComponent<NormalStateBuildGoldGenerator>();
		generator.goldPerSec = 5;
		generator.maxGold = 200;
		md.towers = new GameObject[] {
			tower("Archer Tower", 600, 20, 30, typeof(PrepareToBuildArcherTower), typeof(BuildingInProgressArcherTower), typeof(NormalStateBuildArcherTower), hpText),
			tower("Flame Tower", 900, 25, 40, typeof(PrepareToBuildFlameTower), typeof(BuildingInProgressFlameTower), typeof(NormalStateBuildFlameTower), hpText),
			tower("Frost Tower", 900, 25, 35, typeof(PrepareToBuildFrostTower), typeof(BuildingInProgressFrostTower), typeof(NormalStateBuildFrostTower), hpText)
		};
		// Each special tower gets an active particle child passed to its BuildingInProgress
		// script, and arrowOf sets isBurn or isFrost on that tower's projectile prefab.
		md.towers[1].GetComponent<BuildingInProgressFlameTower>().flameParticle = particles(md.towers[1], "Flame");
		md.towers[2].GetComponent<BuildingInProgressFrostTower>().frostParticle = particles(md.towers[2], "Frost");
		arrowOf(md.towers[1]).isBurn = true;
		arrowOf(md.towers[2]).isFrost = true;
		md.decorations = new GameObject[0];
		md.mics = new GameObject[0];
		md.gems = new GameObject[] { item("Max Gold", 0), item("Max Resource", 0), item("Gem Pack", 5) };
		GameObject combatIcon = make("CombatHUD", 0, 0, 0);
		add<CombatHUD>(combatIcon);
		GameObject hud = make("BuildingHUD", 0, 0, 0);
		add<GoldHUD>(hud);
		add<GemHUD>(hud);
		add<ResourceHUD>(hud);
		add<PlayerInfoHUD>(hud);
		add<LevelHUD>(hud);
		sc.buildingStateObjects = new GameObject[] { market, combatIcon, hud };

		GameObject combatCamera = make("CameraCombat", 190, 4, 46);
		combatCamera.transform.rotation = Quaternion.Euler(15, 0, 0);
		combatCamera.AddComponent<Camera>();
		add<CombatCamFollow>(combatCamera);
		GameObject[] wayPoints = new GameObject[3];
		for(int i = 0; i < 3; i++) {
			// The waypoints step back 10 in x and 15 in z: (180, 0, 160), (170, 0, 145), (160, 0,
			// 130), each a 2 by 2 trigger.
			wayPoints[i] = make("WayPoint" + (i + 1), 180 - 10 * i, 0, 160 - 15 * i);
			add<WayPoint>(wayPoints[i]);
			box(wayPoints[i], 2, 2, true);
		}
		// CombatQuitHUD lets time run each frame: the WaveController, after it, stops it at the end
		GameObject combatHud = make("CombatStatusHUD", 0, 0, 0);
		add<HealthBarHUD>(combatHud);
		add<ManaBarHUD>(combatHud);
		add<ExpHUD>(combatHud);
		add<SkillListHUD>(combatHud);
		add<PlayerIconHUD>(combatHud);
		add<CombatInfo>(combatHud);
		add<CombatQuitHUD>(combatHud);
		WaveController wc = add<WaveController>(make("WaveController", 0, 0, 0));
		wc.portal1 = make("Portal1", 225, 0, 185);
		wc.portal2 = make("Portal2", 75, 0, 185);
		wc.portal3 = make("Portal3", 225, 0, 35);
		wc.maxWave1 = 30;
		wc.enemy = new GameObject[] { enemy("Spider", 150, 10, damageText), enemy("Waypoint Spider", 150, 10, damageText), enemy("Chasing Spider", 120, 10, damageText), enemy("Boss", 1000, 30, damageText) };
		GameObject walker = wc.enemy[1];
		// The waypoint spider's EnemyAI is switched off. It gets a searching script holding the
		// three waypoints, plus approach and combat scripts added disabled, the approach with
		// speed 5 and the headquarters.
		walker.GetComponent<EnemyAI>().enabled = false;
		add<AIEnemySearching_Spider>(walker).wayPoints = wayPoints;
		AIEnemyApproach approach = (AIEnemyApproach)add(walker, typeof(AIEnemyApproach_Spider), false);
		approach.moveSpeed = 5;
		approach.headQuater = hq;
		add(walker, typeof(AIEnemyCombat_Spider), false);
		GameObject chaser = wc.enemy[2];
		chaser.GetComponent<EnemyAI>().enabled = false;
		add<AISearching_Spider>(chaser).wayPoints = new GameObject[0];
		((AIApproaching_Spider)add(chaser, typeof(AIApproaching_Spider), false)).moveSpeed = 6;
		add(chaser, typeof(AICombat_Spider), false);
		wc.enemy[3].GetComponent<EnemyHPGUI>().isSpecial = true;
		MyController clickToMove = add<MyController>(make("ClickToMove", 0, 0, 0));
		clickToMove.cam = combatCamera.camera;
		clickToMove.wayPoint = prefab("MoveTarget");
		add<AIMoveTarget>(clickToMove.wayPoint);
		box(clickToMove.wayPoint, 2, 2, true);
		// Everything used only in combat is deactivated here, so none of it gets Awake, Start or
		// Update until something activates it.
		sc.combatStateObjects = new GameObject[] { combatCamera, wayPoints[0], wayPoints[1], wayPoints[2], combatHud, wc.gameObject, wc.portal1, wc.portal2, wc.portal3, clickToMove.gameObject };
		foreach(GameObject o in sc.combatStateObjects) o.SetActive(false);

		sc.player = player(hpText);
		sc.companion = prefab("Companion");
		add<AISearching>(sc.companion);
		((AIApproaching)add(sc.companion, typeof(AIApproaching), false)).moveSpeed = 8;
		add(sc.companion, typeof(AIFighting), false);
		sc.companion.AddComponent<Animation>();
		box(sc.companion, 2, 2, false);
		sc.companion.AddComponent<Rigidbody>();
	}

	// a building as the market copies it: placed by PrepareToBuild, built by BuildingInProgress,
	// then used through NormalStateBuild
	static GameObject building(string title, string tag, Type inProgress, Type normal, GameObject hpText) {
		// Scale 8, 6, 8 on a box of 1 gives a solid collider 8 wide, 6 high and 8 deep, with its
		// base on the object's origin.
		GameObject o = new GameObject(title);
		o.tag = tag;
		o.transform.localScale = new Vector3(8, 6, 8);
		box(o, 1, 1, false);
		BuildingInformation bi = add<BuildingInformation>(o);
		bi.title = title;
		bi.maxLevel = 3;
		bi.buildingModel = child(o, "Model", true);
		bi.buildingModel.AddComponent<Animation>();
		bi.selectModel = child(o, "Select", false);
		bi.chooseLocationModel = child(o, "ChooseLocation", false);
		add<BuildingHPGUI>(o).guiText = hpText;
		// Both state scripts start disabled: the headquarters turns on NormalStateBuild, while
		// card adds its PrepareToBuild script enabled.
		add(o, inProgress, false);
		NormalStateBuild nsb = (NormalStateBuild)add(o, normal, false);
		// The Space trigger is 1.1 wide, so at scale 8 it spans 8.8 units, 0.4 past each side of
		// the body; at the headquarters' scale of 12 it spans 13.2.
		nsb.myTrigger = child(o, "Space", true);
		add<CheckSpace>(nsb.myTrigger);
		box(nsb.myTrigger, 1.1f, 1, true);
		((Selected)add(o, typeof(Selected), false)).light = child(o, "Light", false);
		return o;
	}

	static GameObject card(string title, int price, int time, Type prepare, Type inProgress, Type normal, GameObject hpText) {
		// The MyBuilding tag sets market copies apart from the MainBuilding headquarters; each
		// card starts at level 0 with 500 hit points.
		GameObject o = building(title, "MyBuilding", inProgress, normal, hpText);
		Host.prefab(o);
		o.AddComponent<Rigidbody>();
		add(o, prepare, true);
		BuildingInformation bi = o.GetComponent<BuildingInformation>();
		bi.level = 0;
		bi.price = price;
		bi.time = time;
		bi.hitPoint = bi.curHitPoint = 500;
		return o;
	}

	// a tower shoots, through its radius, at enemies within about 17
	static GameObject tower(string title, int price, int time, int damage, Type prepare, Type inProgress, Type normal, GameObject hpText) {
		GameObject o = card(title, price, time, prepare, inProgress, normal, hpText);
		o.tag = "Tower";
		BuildingInformation bi = o.GetComponent<BuildingInformation>();
		bi.type = "Tower";
		bi.damage = damage;
		bi.radius = child(o, "Radius", false);
		// A width of 34/8 = 4.25 under the tower's scale of 8 makes the trigger 34 across, 17 each
		// way.
		box(bi.radius, 34f / 8, 1, true);
		Projectile_Radius range = add<Projectile_Radius>(bi.radius);
		range.reloadTime = 1.5f;
		// Archer Tower gives Arrow; the others swap Tower for Arrow, giving Flame Arrow and Frost
		// Arrow.
		range.myProjectile = prefab(title == "Archer Tower" ? "Arrow" : title.Replace("Tower", "Arrow"));
		add<Projectile_Arrow>(range.myProjectile).range = 20;
		box(range.myProjectile, 1, 1, true);
		range.myProjectile.AddComponent<Rigidbody>();
		return o;
	}

	static Projectile_Arrow arrowOf(GameObject tower) {
		return tower.GetComponent<BuildingInformation>().radius.GetComponent<Projectile_Radius>().myProjectile.GetComponent<Projectile_Arrow>();
	}

	// a Gem tab item: the market works out the gem price of "Max Gold" and "Max Resource"
	static GameObject item(string title, int cash) {
		BuildingInformation bi = add<BuildingInformation>(prefab(title));
		bi.title = title;
		bi.cash = cash;
		return bi.gameObject;
	}

	static GameObject enemy(string name, int hp, int damage, GameObject damageText) {
		// Burn and Frost start inactive for EffectControl; the Reach trigger is 4 by 2, twice as
		// wide as the solid 2 by 2 body.
		GameObject o = prefab(name);
		o.tag = "Enemy";
		EnemyInformation ei = add<EnemyInformation>(o);
		ei.maxHP = ei.curHP = hp;
		ei.damage = damage;
		add<EnemyHPGUI>(o).guitext = damageText;
		EffectControl ec = add<EffectControl>(o);
		ec.burn = child(o, "Burn", false);
		ec.frost = child(o, "Frost", false);
		o.AddComponent<Animation>();
		child(o, "Body", true).AddComponent<SkinnedMeshRenderer>();
		GameObject reach = child(o, "Reach", true);
		add<EnemyAIReach>(reach);
		box(reach, 4, 2, true);
		box(o, 2, 2, false);
		o.AddComponent<Rigidbody>();
		add<EnemyAI_Spider>(o);
		return o;
	}

	static GameObject player(GameObject hpText) {
		GameObject o = prefab("Player");
		o.tag = "Player";
		Move move = add<Move>(o);
		move.moveSpeed = 10;
		move.effect = particles(o, "Effect");
		move.attackCube = prefab("AttackCube");
		add<AttackCubeAdjustment>(move.attackCube);
		// Moving the centre of the 8 high box to -0.5 makes the attack trigger span y -4.5 to 3.5,
		// and it is 2 wide.
		box(move.attackCube, 2, 8, true).center = new Vector3(0, -0.5f, 0);
		move.attackCube.AddComponent<Rigidbody>();
		o.AddComponent<Animator>().runtimeAnimatorController = controller();
		CharacterInformation ci = add<CharacterInformation>(o);
		ci.maxHp = ci.curHp = 500;
		add<CharacterHpAdjustment>(o).guiText = hpText;
		box(o, 2, 2, false);
		o.AddComponent<Rigidbody>();
		return o;
	}

	// the Player's states and transitions, as the hashes in Move.cs name them
	static RuntimeAnimatorController controller() {
		RuntimeAnimatorController c = new RuntimeAnimatorController();
		c.addState("Idle", 1);
		foreach(string s in new string[] { "Run", "Attack1", "Attack2", "Attack3", "Skill1", "Death" }) c.addState(s, s == "Run" ? 1 : 0.6f);
		c.addTransition(null, "Death", "isDead", true);
		c.addTransition("Death", "Idle", "isDead", false);
		// Attack1 and Skill1 can start from Idle or Run; Attack2 and Attack3 follow only in order,
		// on isAtt2 and isAtt3.
		foreach(string from in new string[] { "Idle", "Run" }) {
			c.addTransition(from, "Attack1", "isAtt1", true);
			c.addTransition(from, "Skill1", "isSkill", true);
		}
		c.addTransition("Idle", "Run", "isMove", true);
		c.addTransition("Run", "Idle", "isMove", false);
		c.addTransition("Attack1", "Attack2", "isAtt2", true);
		c.addTransition("Attack2", "Attack3", "isAtt3", true);
		foreach(string s in new string[] { "Attack1", "Attack2", "Attack3", "Skill1" }) c.addTransition(s, "Idle", null, true);
		return c;
	}
}
