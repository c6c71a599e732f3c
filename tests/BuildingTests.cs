/*
 * Drives the building side of the "GamePlay" scene through the Play helper and checks what the
 * player sees and owns. xUnit builds a new instance for every Fact, so the constructor starts a
 * fresh scene and fetches its PlayerInformation before each test. A test changes the scene by
 * setting fields on PlayerInformation or on building components, clicking named controls or world
 * points, or running frames and waits. It then checks control texts and kinds, bar widths,
 * building states and the player's gold, gems and counts. A "Button" control can be clicked, while
 * a "Box" is the same control shown as unavailable.
 */
using UnityEngine;
using Xunit;

public class BuildingTests {
	PlayerInformation pi;

	public BuildingTests() {
		Play.start("GamePlay");
		pi = Play.find<PlayerInformation>("GameContent");
	}

	[Fact]
	public void hudFollowsPlayerInformation() {
		// The scene starts with 3000 of 5000 gold, 200 of 1000 resource and 130 of 300 experience.
		Assert.Equal("3000/5000", Play.control("goldLabel").text);
		Assert.Equal("200/1000", Play.control("resourceLabel").text);
		Assert.Equal("130/300", Play.control("expLabel").text);
		// The experience bar is 156 pixels times the fraction: 156 * 130 / 300 = 67.6, compared to
		// two decimals.
		Assert.Equal(156 * 130f / 300, Play.control("expBar").rect.width, 2);
		// The new values show only after a frame. With gold at its 5000 maximum, the add-gold
		// control turns into a Box and its button goes away. The tower count reads against a
		// maximum of 5.
		pi.curGold = 5000;
		pi.gem = 9;
		pi.curResource = 1000;
		pi.curNumberOfTower = 2;
		Play.run("frames 1");
		Assert.Equal("Box", Play.control("unableAddGoldICon").kind);
		Assert.Null(Play.control("addGoldIcon"));
		Assert.Equal("9", Play.control("gemLabel").text);
		Assert.NotNull(Play.control("Tower: 2/5"));
		// The gem icon opens the market at toolbar index 4.
		Play.click("addGemIcon");
		MarketDisplayer md = Play.find<MarketDisplayer>("MarketHUD");
		Assert.True(md.isOpen);
		Assert.Equal(4, md.toolBarIndex);
	}

	[Fact]
	public void barsHoldOnlyRatesUpTo8PercentAt8Percent() {
		// Experience is set on the LevelHUD, not on PlayerInformation: 156 * 40 / 300 = 20.8
		// pixels.
		Play.find<LevelHUD>("BuildingHUD").curExp = 40;
		pi.curGold = 100;
		pi.curResource = 2000;
		Play.run("frames 1");
		Assert.Equal(156 * 40f / 300, Play.control("expBar").rect.width, 2);
		// 100 of 5000 gold is 2 percent, yet the bar is drawn at the 8 percent floor: 156 * 0.08 =
		// 12.48. Resource at 2000 of 1000 stops at the full 156 pixels.
		Assert.Equal(156 * 0.08f, Play.control("goldBar").rect.width, 2);
		Assert.Equal(156, Play.control("resourceBar").rect.width, 2);
	}

	[Fact]
	public void marketShowsTabsAndBuyableCards() {
		Play.click("marketIcon");
		MarketDisplayer md = Play.find<MarketDisplayer>("MarketHUD");
		Assert.True(md.isOpen);
		// Tab 2 holds only the "Under Development" placeholder. Tab 1 lists the building cards by
		// price.
		Play.tab(2);
		Assert.NotNull(Play.control("Under Development"));
		Play.tab(1);
		Assert.Equal("Button", Play.control("600 Gold").kind);
		// At 700 gold the 900-gold card becomes a Box, while the 600-gold card stays buyable.
		pi.curGold = 700;
		Play.run("frames 1");
		Assert.Equal("Box", Play.control("900 Gold").kind);
		Assert.Equal("Button", Play.control("600 Gold").kind);
		// At 5 towers, the maximum seen in the HUD test, even an affordable card is shown as a
		// Box.
		pi.curNumberOfTower = 5;
		Play.run("frames 1");
		Assert.Equal("Box", Play.control("600 Gold").kind);
		Play.click("closeIcon");
		Assert.False(md.isOpen);
	}

	[Fact]
	public void boughtBuildingIsPlacedOnTheGridThenAcceptedOrCancelled() {
		// Buying closes the market. The camera is then set 20 units back in x and z from the new
		// building, at height 40.
		GameObject gg = Play.buy(0, "Gold Generator");
		Assert.False(Play.find<MarketDisplayer>("MarketHUD").isOpen);
		Vector3 p = gg.transform.position;
		Assert.Equal(new Vector3(p.x - 20, 40, p.z - 20), GameObject.Find("Camera").transform.position);
		// Placement snaps rather than taking the clicked point: (100, 60) gives (101, 61) and (70,
		// 50) gives (77, 53).
		Play.look(100, 60);
		Play.click(new Vector3(100, 0, 60));
		Assert.Equal(new Vector3(101, 0, 61), gg.transform.position);
		Play.look(70, 50);
		Play.click(new Vector3(70, 0, 50));
		Assert.Equal(new Vector3(77, 0, 53), gg.transform.position);
		// Accepting charges 500 gold (3000 to 2500), counts the generator, starts its construction
		// and leaves it selected.
		Play.click("acceptStyle");
		Assert.Equal(2500, pi.curGold);
		Assert.Equal(1, pi.curNumberOfGG);
		Assert.Equal("Building In Progress", gg.GetComponent<BuildingInformation>().state);
		Assert.True(gg.GetComponent<BuildingInProgress>().enabled);
		Assert.True(gg.GetComponent<Selected>().isSelected);

		// A cancelled purchase removes the building and charges nothing: gold stays at 2500 and
		// the storage count at 0.
		Play.buy(0, "Gold Storage");
		Play.click("cancelStyle");
		Assert.Null(GameObject.Find("Gold Storage"));
		Assert.Equal(2500, pi.curGold);
		Assert.Equal(0, pi.curNumberOfGS);
	}

	[Fact]
	public void constructionCountsDownThenTheBuildingIsNormalAndSelected() {
		GameObject gg = Play.buy(0, "Gold Generator");
		Play.click("acceptStyle");
		// Half a second in, the countdown control reads 19. After 20.1 seconds in all, the
		// building is normal.
		Play.run("wait 0.5");
		Assert.NotNull(Play.control("19"));
		Play.run("wait 19.6");
		// Level 1 then holds a time of 200 and a price of 1000. The building is selected in its
		// normal state and offers the move button.
		BuildingInformation bi = gg.GetComponent<BuildingInformation>();
		Assert.Equal("Normal", bi.state);
		Assert.Equal(1, bi.level);
		Assert.Equal(200, bi.time);
		Assert.Equal(1000, bi.price);
		Assert.False(gg.GetComponent<BuildingInProgress>().enabled);
		Assert.True(gg.GetComponent<NormalStateBuild>().isSelected);
		Assert.NotNull(Play.control("moveStyle"));
	}

	[Fact]
	public void upgradeNowFinishesForGemsOrSaysHowManyAreNeeded() {
		GameObject barrack = Play.buy(0, "Barrack");
		// With no gems, accepting shows how many gems are needed. After a frame with 5 gems, the
		// button offers the upgrade for 1.
		pi.gem = 0;
		Play.click("acceptStyle");
		Assert.NotNull(Play.control("Need 1 gem to fast Upgrade"));
		pi.gem = 5;
		Play.run("frames 1");
		Play.click("Upgrade Now 1 gem");
		Assert.Equal(4, pi.gem);
		Play.run("wait 0.6");
		Assert.Equal("Normal", barrack.GetComponent<BuildingInformation>().state);

		BuildingInProgress bip = barrack.GetComponent<BuildingInProgress>();
		// These three cool-downs fix the rounding: 30 and 119 both give 1 gem, while 150 gives 2.
		bip.coolDown = 30;
		Assert.Equal(1, bip.getGemForCoolDown());
		bip.coolDown = 119;
		Assert.Equal(1, bip.getGemForCoolDown());
		bip.coolDown = 150;
		Assert.Equal(2, bip.getGemForCoolDown());
	}

	[Fact]
	public void eachKindTakesItsNextTimeAndPriceFromItsTable() {
		pi.gem = 100;
		pi.curGold = 5000;
		pi.maxNumberOfBR = 0;
		// Play.build leaves a finished building. One gold storage raises the gold maximum from
		// 5000 to 10000 and holds a time of 180.
		GameObject storage = Play.build(0, "Gold Storage");
		Assert.Equal(180, storage.GetComponent<BuildingInformation>().time);
		Assert.Equal(10000, pi.maxGold);
		// The flame particle stays hidden while the tower is under construction and appears once
		// it is finished.
		GameObject flame = Play.buy(1, "Flame Tower");
		Play.click("acceptStyle");
		Assert.False(flame.GetComponent<BuildingInProgressFlameTower>().flameParticle.activeSelf);
		Play.click("Upgrade Now 1 gem");
		Play.run("wait 0.6");
		Assert.True(flame.GetComponent<BuildingInProgressFlameTower>().flameParticle.activeSelf);
		Assert.Equal(300, flame.GetComponent<BuildingInformation>().time);
		Assert.Equal(1000, flame.GetComponent<BuildingInformation>().price);

		// Clicking the ground and then the headquarters at height 8 selects the headquarters, as
		// the move test also checks. Its upgrade button reads 10000.
		pi.curGold = 10000;
		Play.look(150, 110);
		Play.click(new Vector3(160, 0, 90));
		Play.click(new Vector3(150, 8, 110));
		// Finishing takes 49 of the 100 gems. Level 2 raises the generator limit to 4 and the
		// tower limit from 5 to 10.
		Play.click("10000");
		Play.click("Upgrade Now 49 gem");
		Play.run("wait 0.6");
		BuildingInformation hq = Play.find<BuildingInformation>("Head Quater");
		Assert.Equal(2, hq.level);
		Assert.Equal(6000, hq.time);
		Assert.Equal(12000, hq.price);
		Assert.Equal(4, pi.maxNumberOfGG);
		Assert.Equal(10, pi.maxNumberOfTower);
	}

	[Fact]
	public void gemItemsFillGoldAndResourceForGemsAndCashGrantsNothing() {
		// At 3000 of 5000 gold the add-gold icon offers a 4-gem item. Buying it fills gold to its
		// 5000 maximum and leaves 1 gem.
		Play.click("addGoldIcon");
		Assert.NotNull(Play.control("4 Gem"));
		Play.click("4 Gem");
		Play.click("OK");
		Assert.Equal(5000, pi.curGold);
		Assert.Equal(1, pi.gem);
		// With gold full, the market shows an N/A entry. The 1-gem item fills resource to its 1000
		// maximum and leaves 0 gems.
		Play.click("marketIcon");
		Assert.NotNull(Play.control("N/A"));
		Play.click("1 Gem");
		Play.click("OK");
		Assert.Equal(1000, pi.curResource);
		Assert.Equal(0, pi.gem);
		// The $ 5 cash item changes neither gems nor gold.
		Play.click("marketIcon");
		Play.click("$ 5");
		Play.click("OK");
		Assert.Equal(0, pi.gem);
		Assert.Equal(5000, pi.curGold);
	}

	[Fact]
	public void clickSelectsHoverLightsAndAClickElsewhereDeselects() {
		GameObject gg = Play.build(0, "Gold Generator");
		Vector3 p = gg.transform.position;
		Selected selected = gg.GetComponent<Selected>();
		// A click 12 units beyond the building in z misses it, so nothing is selected and neither
		// the select model nor the move button shows.
		Play.click(p + new Vector3(0, 0, 12));
		Assert.False(selected.isSelected);
		Assert.False(gg.GetComponent<BuildingInformation>().selectModel.activeSelf);
		Assert.Null(Play.control("moveStyle"));
		// WorldToScreenPoint counts y from the bottom of the screen, and the move command takes it
		// from the top, hence Screen.height - top.y. Hovering lights the building.
		Vector3 top = Camera.main.WorldToScreenPoint(p + new Vector3(0, 6, 0));
		Play.run("move " + top.x + " " + (Screen.height - top.y), "frames 1");
		Assert.True(selected.light.activeSelf);
		// Selecting turns the light off and shows the select model and the move button.
		Play.click(p + new Vector3(0, 6, 0));
		Assert.True(selected.isSelected);
		Assert.True(gg.GetComponent<BuildingInformation>().selectModel.activeSelf);
		Assert.False(selected.light.activeSelf);
		Assert.NotNull(Play.control("moveStyle"));

		// While the generator is chosen, a click on the headquarters only clears that choice, so
		// neither building ends up selected.
		Play.look(150, 110);
		Play.click(new Vector3(150, 8, 110));
		Assert.False(Play.find<Selected>("Head Quater").isSelected);
		Assert.False(selected.isSelected);

		// a building in progress that a click misses leaves the chosen one too
		GameObject tower = Play.buy(1, "Archer Tower");
		Play.click("acceptStyle");
		// The camera is brought back over the generator so that both world clicks land on screen.
		Play.look(p.x, p.z);
		Play.click(p + new Vector3(0, 0, 12));
		Play.click(p + new Vector3(0, 6, 0));
		Assert.Equal("Building In Progress", tower.GetComponent<BuildingInformation>().state);
		Assert.True(selected.isSelected);
		Play.look(150, 110);
		Play.click(new Vector3(150, 8, 110));
		Assert.False(Play.find<Selected>("Head Quater").isSelected);
		Assert.False(selected.isSelected);
	}

	[Fact]
	public void buildingMovesOnTheGridUnlessItOverlapsThenUpgradesAndSells() {
		GameObject gg = Play.build(0, "Gold Generator");
		Vector3 from = gg.transform.position;
		// Move mode shows the location model, and a free snapped spot makes Done clickable.
		Play.click("moveStyle");
		Assert.True(gg.GetComponent<BuildingInformation>().chooseLocationModel.activeSelf);
		Play.look(100, 60);
		Play.click(new Vector3(100, 0, 60));
		Assert.Equal(new Vector3(101, 0, 61), gg.transform.position);
		Assert.Equal("Button", Play.control("doneStyle").kind);
		// Dropping the building onto the headquarters overlaps it, so Done goes away and the move
		// control becomes a Box. Cancelling puts the building back and shows its trigger again.
		Play.look(150, 110);
		Play.click(new Vector3(150, 8, 110));
		Play.run("frames 1");
		Assert.Null(Play.control("doneStyle"));
		Assert.Equal("Box", Play.control("unclickMove").kind);
		Play.click("cancelStyle");
		Assert.Equal(from, gg.transform.position);
		Assert.True(gg.GetComponent<NormalStateBuild>().myTrigger.activeSelf);

		// At 900 gold, below the 1000 upgrade price, the upgrade control is a Box.
		pi.curGold = 900;
		Play.run("frames 1");
		Assert.Equal("Box", Play.control("unclickUpgrade").kind);
		// Selling refunds 500: 3000 becomes 3500, and the building and its count are gone.
		pi.curGold = 3000;
		Play.click("sellStyle");
		Assert.Null(GameObject.Find("Gold Generator"));
		Assert.Equal(3500, pi.curGold);
		Assert.Equal(0, pi.curNumberOfGG);

		// From 0 gold the 1000 U button still charges 1000, leaving -1000, and starts the upgrade
		// cool-down.
		GameObject tower = Play.build(1, "Archer Tower");
		pi.curGold = 0;
		Play.click("1000 U");
		Assert.Equal(-1000, pi.curGold);
		Assert.Equal("Building In Progress", tower.GetComponent<BuildingInformation>().state);
		Assert.True(tower.GetComponent<BuildingInProgress>().coolDownStart);

		// The headquarters, once selected, offers neither move nor sell.
		Play.click(new Vector3(160, 0, 90));
		Play.click(new Vector3(150, 8, 110));
		Assert.True(Play.find<Selected>("Head Quater").isSelected);
		Assert.Null(Play.control("moveStyle"));
		Assert.Null(Play.control("sellStyle"));
	}

	[Fact]
	public void goldGeneratorGathersUpToItsMaxAndPaysOnAClick() {
		GameObject gg = Play.build(0, "Gold Generator");
		NormalStateBuildGoldGenerator generator = gg.GetComponent<NormalStateBuildGoldGenerator>();
		// Building cost 500 (3000 to 2500). The gold marker appears between 7 and 9 seconds, and
		// gathering stops at 200 by 49 seconds.
		Play.run("wait 7");
		Assert.Null(Play.control("goldHere"));
		Play.run("wait 2");
		Assert.NotNull(Play.control("goldHere"));
		Play.run("wait 40");
		Assert.Equal(200, generator.curGold);
		// A click on the building pays its 200: 2500 + 200 = 2700, and its store drops to about 0.
		Play.click(gg.transform.position + new Vector3(0, 6, 0));
		Assert.Equal(2700, pi.curGold);
		Assert.InRange(generator.curGold, 0, 0.5f);
		// After the 1000 upgrade is clicked, the generator gathers nothing for the next 5 seconds.
		Play.click("1000");
		float held = generator.curGold;
		Play.run("wait 5");
		Assert.Equal(held, generator.curGold);
	}

	[Fact]
	public void barrackTrainsACompanionFor200Gold() {
		Play.build(0, "Barrack");
		Play.click("barrackSpecIcon");
		// 3000 - 1000 for the barrack - 200 for training = 1800. The Train button then gives way
		// to "Trained".
		Play.click("Train");
		Assert.Equal(1800, pi.curGold);
		Assert.True(pi.companion);
		Assert.NotNull(Play.control("Trained"));
		Assert.Null(Play.control("Train"));
	}

	[Fact]
	public void arrowKeysPanTheCameraInsideItsBoundsAndTheWheelZooms() {
		Transform rig = GameObject.Find("Camera").transform;
		// One second of UpArrow leaves the rig at about (140, 100) in x and z, compared to whole
		// units.
		Play.run("hold UpArrow", "wait 1", "release UpArrow", "frames 1");
		Assert.Equal(140, rig.position.x, 0);
		Assert.Equal(100, rig.position.z, 0);
		// At z 201 UpArrow no longer moves the rig, while one RightArrow press still moves x by
		// 0.2.
		rig.position = new Vector3(200, 40, 201);
		Play.run("key UpArrow");
		Assert.Equal(200, rig.position.x);
		Assert.Equal(201, rig.position.z);
		Play.run("key RightArrow");
		Assert.Equal(200.2f, rig.position.x, 2);
		// 200 scroll steps each way hit the zoom limits: height just under 15 going in and just
		// over 50 going out.
		for(int i = 0; i < 200; i++) Play.run("scroll 1");
		Assert.InRange(rig.position.y, 14.8f, 15);
		for(int i = 0; i < 200; i++) Play.run("scroll -1");
		Assert.InRange(rig.position.y, 50, 50.2f);
	}
}
