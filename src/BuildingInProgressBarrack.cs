/*
 * Barrack version of the upgrade timer: it picks the animation pair for the current level and sets
 * the upgrade time and price for levels 1 and 2, while the base class runs the countdown and level
 * change.
 */
using UnityEngine;

public class BuildingInProgressBarrack : BuildingInProgress {
	
	public BuildingInProgressBarrack()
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
		// Levels 0 to 2 each have their own pair; any other level keeps the names already set.
		switch(bi.level)
		{
		case 0:
			upgradeToNextLevelStart = "_B_UpgradeToLvl1";
			upgradeToNextLevelDone = "_B_UpgradeToLvl1_Done";
			break;
		case 1:
			upgradeToNextLevelStart = "_B_UpgradeToLvl2";
			upgradeToNextLevelDone = "_B_UpgradeToLvl2_Done";
			break;
		case 2:
			upgradeToNextLevelStart = "_B_UpgradeToLvl3";
			upgradeToNextLevelDone = "_B_UpgradeToLvl3_Done";
			break;
		}
	}
	
	public override void adjustTimeBaseOnLevel()
    {
		base.adjustTimeBaseOnLevel();
        switch(bi.level)
        {
		case 1:
			bi.time = 300;
			bi.price = 1000;
			break;
		case 2:
			bi.time = 600;
			bi.price = 2500;
			break;
        default:
            break;
        }
    }
	
	public override void upgradeDone()
	{
		base.upgradeDone();
		
	}
}
