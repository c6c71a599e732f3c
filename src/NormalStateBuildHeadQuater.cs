/*
 * Runs the headquarters' normal-state behaviour and offers the same upgrade button as other
 * buildings, shown only when the player can afford it. Clicking it hands off to BuildingInProgress
 * and charges the price. showMove is overridden with an empty body, so nothing is drawn for moving
 * this building, and no sell override is given.
 */
using UnityEngine;

public class NormalStateBuildHeadQuater : NormalStateBuild {
	
	bool isShowDialog;
	public NormalStateBuildHeadQuater()
	{
	}
	
	// Use this for initialization
	public override void Awake ()
	{
		base.Awake ();
	}
	
	public override void Start ()
	{
		base.Start ();
	}
	
	// Update is called once per frame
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
			if(playerInfo.curGold >= bi.price)
			{
				if(GUI.Button(availableRect[1], bi.price+"",upgradeStyle))
				{
					Upgrade();
				}
			}
			else
			{
				GUI.Box(availableRect[1], bi.price+"",unclickUpgrade);
			}
		}
	}
	
	void Upgrade()
	{
		// Disabling stops this component's Update and OnGUI until something re-enables it.
		enabled = false;
		BuildingInProgress buildingInProgress = GetComponent<BuildingInProgress>();
		buildingInProgress.upgrade();
		
		bi.state = "Building In Progress";
		playerInfo.subtractCurGold(bi.price);
	}
	
	public override void showMove()
	{
	}
}
