/*
 * Frost tower version of the upgrade timer. It names the animation pair for leaving level 0, sets
 * time and price for levels 1 and 2, and switches the frost effect off while an upgrade is in
 * progress.
 */
using UnityEngine;

public class BuildingInProgressFrostTower : BuildingInProgress {
	
	public GameObject frostParticle;
	
	public BuildingInProgressFrostTower()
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
			upgradeToNextLevelStart = "_FrT_UpgradeToLvl1";
			upgradeToNextLevelDone = "_FrT_UpgradeToLvl1_Done";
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
		// Turned back on once the base has finished the upgrade and raised the level.
		frostParticle.SetActive(true);
		
	}
	
	public override void upgrade()
	{
		base.upgrade();
		
		frostParticle.SetActive(false);
	}
}
