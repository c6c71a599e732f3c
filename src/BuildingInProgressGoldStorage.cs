/*
 * Gold storage version of the upgrade timer: besides animation names, time and price, it keeps the
 * amount the player's gold cap grows at each level and adds it when an upgrade finishes.
 */
using UnityEngine;

public class BuildingInProgressGoldStorage : BuildingInProgress {
	
	public int additionalGold;
	public BuildingInProgressGoldStorage()
	{
	}
	
	// Use this for initialization
	public override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update () {
	  base.Update();
	}
	
	public override void OnGUI()
	{
		base.OnGUI();
	}
	
	public override void getAnimation()
	{
		base.getAnimation();
		switch(bi.level)
		{
		case 0:
			upgradeToNextLevelStart = "_GS_UpgradeToLvl1";
			upgradeToNextLevelDone = "_GS_UpgradeToLvl1_Done";
			break;
		case 1:
			upgradeToNextLevelStart = "_GS_UpgradeToLvl2";
			upgradeToNextLevelDone = "_GS_UpgradeToLvl2_Done";
			break;
		case 2:
			upgradeToNextLevelStart = "_GS_UpgradeToLvl3";
			upgradeToNextLevelDone = "_GS_UpgradeToLvl3_Done";
			break;
		}
	}
	
	public override void adjustTimeBaseOnLevel()
    {
		base.adjustTimeBaseOnLevel();
        switch(bi.level)
        {
		case 1:
			// Levels other than 1 and 2 keep whatever amount was set before.
			additionalGold = 5000;
			bi.time = 180;
			bi.price = 1000;
			break;
		case 2:
			additionalGold = 10000;
			bi.time = 360;
			bi.price = 2500;
			break;
        default:
            break;
        }
    }
	
	public override void upgradeDone()
	{
		base.upgradeDone();
		// base.upgradeDone has already raised the level and rerun adjustTimeBaseOnLevel, so this
		// is the new level's amount: going from 1 to 2 adds 10000.
		playerInfo.addMaxGold(additionalGold);
	}
}
