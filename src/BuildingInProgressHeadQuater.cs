/*
 * Headquarters version of the upgrade timer: its only animation pair is for leaving level 1, and
 * levels 1 and 2 set time and price.
 */
using UnityEngine;

public class BuildingInProgressHeadQuater : BuildingInProgress {
	
	public BuildingInProgressHeadQuater()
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
	
	public override void getAnimation()
	{
		base.getAnimation();
		switch(bi.level)
		{
		case 1:
			upgradeToNextLevelStart = "_HQ_UpgradeToLvl2";
			upgradeToNextLevelDone = "_HQ_UpgradeToLvl2_Done";
			break;
		}
	}
	
	public override void adjustTimeBaseOnLevel()
    {
		base.adjustTimeBaseOnLevel();
        switch(bi.level)
        {
		case 1:
			bi.time = 3000;
			bi.price = 10000;
			break;
		case 2:
			bi.time = 6000;
			bi.price = 12000;
			// This also runs from Awake, so a headquarters loaded at level 2 sets these caps too.
			playerInfo.maxNumberOfGG = 4;
			playerInfo.maxNumberOfTower = 10;
			break;
        default:
            break;
        }
    }
}
