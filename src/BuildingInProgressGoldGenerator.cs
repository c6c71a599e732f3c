/*
 * Gold generator version of the upgrade timer: it picks an animation pair for levels 0 to 2 and
 * sets shorter upgrade times than the towers for levels 1 and 2, with the same prices.
 */
using UnityEngine;

public class BuildingInProgressGoldGenerator : BuildingInProgress {
	
	public BuildingInProgressGoldGenerator()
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
			upgradeToNextLevelStart = "_GG_UpgradeToLvl1";
			upgradeToNextLevelDone = "_GG_UpgradeToLvl1_Done";
			break;
		case 1:
			upgradeToNextLevelStart = "_GG_UpgradeToLvl2";
			upgradeToNextLevelDone = "_GG_UpgradeToLvl2_Done";
			break;
		case 2:
			upgradeToNextLevelStart = "_GG_UpgradeToLvl3";
			upgradeToNextLevelDone = "_GG_UpgradeToLvl3_Done";
			break;
		}
	}
	
	public override void adjustTimeBaseOnLevel()
    {
		base.adjustTimeBaseOnLevel();
        switch(bi.level)
        {
		// The cast comes before the division, so 200 seconds costs (int)200/60 = 3 gems to finish
		// at once.
		case 1:
			bi.time = 200;
			bi.price = 1000;
			break;
		case 2:
			bi.time = 400;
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
