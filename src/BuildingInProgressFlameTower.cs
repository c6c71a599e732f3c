/*
 * Flame tower version of the upgrade timer. It names the animation pair for leaving level 0, sets
 * time and price for levels 1 and 2, and hides the flame effect for as long as an upgrade runs.
 */
using UnityEngine;

public class BuildingInProgressFlameTower : BuildingInProgress {
	
	public GameObject flameParticle;
	public BuildingInProgressFlameTower()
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
			upgradeToNextLevelStart = "_FT_UpgradeToLvl1";
			upgradeToNextLevelDone = "_FT_UpgradeToLvl1_Done";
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
		// Shown again only after the base steps have raised the level.
		flameParticle.SetActive(true);
		
	}
	
	public override void upgrade()
	{
		base.upgrade();
		
		// Hidden after base.upgrade has started the countdown and the animation.
		flameParticle.SetActive(false);
	}
}
