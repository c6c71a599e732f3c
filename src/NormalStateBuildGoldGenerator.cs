/*
 * Builds up gold over time inside a generator building and lets the player collect it by clicking.
 * While isGenerate is set, Update adds goldPerSec per second, capped at maxGold. isGenerate turns
 * on only in upgradeDone and turns off when an upgrade starts. A floating icon appears over the
 * building once the stored gold reaches 20% of capacity, and a click moves the stored amount into
 * the player's gold.
 */
using UnityEngine;

public class NormalStateBuildGoldGenerator : NormalStateBuild {

	public float goldPerSec;
	public float curGold;
	public float maxGold;
	/// <summary>
	/// Starts false, so nothing builds up until upgradeDone first runs.
	/// </summary>
	private bool isGenerate;
	
	public bool isShowNotification;
	public GUIStyle goldHere;
	
	private Rect windowRect;
	public NormalStateBuildGoldGenerator ()
	{
	}
	
	public override void Start ()
	{
		base.Start();
		windowRect = new Rect (Screen.width/2-300, Screen.height/2-250, 600, 500);
	}
	
	public override void Update ()
	{
		base.Update ();
		
		if(isGenerate)
		{
			curGold += Time.deltaTime * goldPerSec;
			if(curGold >= maxGold)
			{
				curGold = maxGold;
			}
			Debug.Log(curGold);
		}
		
		// Example: maxGold 100 and curGold 20 give 0.2, so the icon shows; at 19.9 it hides.
		if(curGold/maxGold >= 0.2)
		{
			isShowNotification = true;
		}
		else
		{
			isShowNotification = false;
		}
	}
	
	public override void OnGUI ()
	{
		base.OnGUI ();
		
		if(isShowNotification)
		{
			showGoldHere();
		}
	}
	
	public void showGoldHere()
	{
		Camera cam = GameObject.Find("Main Camera").camera;
		Vector3 builPos = cam.WorldToScreenPoint(transform.position);
		// WorldToScreenPoint measures y from the bottom while GUI rects measure it from the top,
		// so y is flipped before placing the icon.
		builPos.y = Screen.height - (builPos.y + 1);
		Rect goldRect = new Rect(builPos.x-20, builPos.y-80,40,40);
		
		GUI.Label(goldRect, "", goldHere );
	}
	
	public override void showUpgrade()
	{
		if(bi.level != bi.maxLevel)
		{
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
		
		// Pauses generation for the duration of the upgrade; upgradeDone turns it back on and
		// empties the store.
		isGenerate = false;
	}
	
	public override void upgradeDone ()
	{
		base.upgradeDone ();
		isGenerate = true;
		curGold = 0;
	}
	
	void OnMouseDown()
	{
		// Ignores clicks while the component is disabled, which is the case during an upgrade.
		if(!enabled) return;
		// The cast truncates, so 12.9 stored pays out 12, and the fraction is lost when curGold is
		// reset.
		playerInfo.addCurGold((int)curGold);
		curGold = 0;
	}
	
	public override void sell ()
	{
		base.sell ();
		playerInfo.curNumberOfGG--;
	}
}
