/*
 * Runs a gold storage building's normal-state behaviour. While the building is below max level it
 * shows a clickable upgrade price if the player can afford it, and a greyed box otherwise.
 * Upgrading disables this component, starts BuildingInProgress and charges the price. Selling
 * lowers the storage count.
 */
using UnityEngine;

public class NormalStateBuildGoldStorage : NormalStateBuild {
	
	private Rect windowRect;
	
	public NormalStateBuildGoldStorage()
	{
	}
	
	public override void Start ()
	{
		base.Start ();
		windowRect = new Rect (Screen.width/2-300, Screen.height/2-250, 600, 500);
	}
	
	public override void Update ()
	{
		base.Update ();
	}
	
	public override void OnGUI ()
	{
		base.OnGUI ();
	}
	
	public override void showUpgrade()
	{
		if(bi.level != bi.maxLevel)
		{
			// Affordability is checked against bi.price, the same amount that upgrade subtracts.
			if(playerInfo.curGold >= bi.price)
			{
				if(GUI.Button(availableRect[1], bi.price+"",upgradeStyle))
				{
					upgrade();
				}
			}
			else
			{
				GUI.Box(availableRect[1], bi.price+"",unclickUpgrade);
			}
		}
	}
	
	void upgrade()
	{
		enabled = false;
		BuildingInProgress buildingInProgress = GetComponent<BuildingInProgress>();
		buildingInProgress.upgrade();
		
		bi.state = "Building In Progress";
		playerInfo.subtractCurGold(bi.price);
	}
	
	public override void sell ()
	{
		base.sell ();
		playerInfo.curNumberOfGS--;
	}
}
