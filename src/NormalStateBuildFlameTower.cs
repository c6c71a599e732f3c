/*
 * Runs a flame tower's normal-state behaviour. While the tower is below max level it shows an
 * upgrade button labelled with the price. Clicking it disables this component, starts
 * BuildingInProgress and charges bi.price. Selling lowers the shared tower count.
 */
using UnityEngine;

public class NormalStateBuildFlameTower : NormalStateBuild
{
	private Rect windowRect;
	public NormalStateBuildFlameTower()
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
			if(GUI.Button(availableRect[1], bi.price+" U"))
			{
				upgrade();
			}
		}
	}
	
	public override void sell ()
	{
		base.sell ();
		playerInfo.curNumberOfTower--;
	}
	
	void upgrade()
	{
		// Disabling stops Update and OnGUI here, so the upgrade button is gone while
		// BuildingInProgress runs.
		enabled = false;
		BuildingInProgress buildingInProgress = GetComponent<BuildingInProgress>();
		buildingInProgress.upgrade();
		
		bi.state = "Building In Progress";
		playerInfo.subtractCurGold(bi.price);
	}
}
