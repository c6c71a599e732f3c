/*
 * Archer tower version of the upgrade timer: it names the animation pair for leaving level 0 and
 * sets upgrade time and price on BuildingInformation for levels 1 and 2, leaving the countdown to
 * the base class.
 */
using UnityEngine;

public class BuildingInProgressArcherTower : BuildingInProgress {
	
	public BuildingInProgressArcherTower()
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
			upgradeToNextLevelStart = "_AT_UpgradeToLvl1";
			upgradeToNextLevelDone = "_AT_UpgradeToLvl1_Done";
			break;
		}
	}
	
	public override void adjustTimeBaseOnLevel()
    {
		base.adjustTimeBaseOnLevel();
        switch(bi.level)
        {
		// At 300 seconds the base gem cost is 300/60 = 5 gems at the start of the upgrade.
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
