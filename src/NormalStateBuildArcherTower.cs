/*
 * An archer tower building. While below maxLevel it offers an upgrade in slot 1, which disables
 * this component, calls BuildingInProgress.upgrade, marks the state and charges the price. Selling
 * also lowers the player's tower count.
 */
using UnityEngine;

public class NormalStateBuildArcherTower : NormalStateBuild {

	private Rect windowRect;
	
	public override void Start () {
		base.Start(); 
		
		windowRect = new Rect(Screen.width / 2 - 300, Screen.height / 2 - 250, 600, 500);
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
	}
	
	public override void OnGUI(){
		base.OnGUI();
		
	}
	
	public override void showUpgrade(){
		if(bi.level != bi.maxLevel){
			
			if(GUI.Button(availableRect[1], bi.price + " U")){
				
				upgrade();
				
			}
			
		}
		
	}
	
	
	
	public override void sell(){
		
		base.sell();
		
		playerInfo.curNumberOfTower --;
		
	}
	private void upgrade(){
	
		// Stops this component's Update and OnGUI until upgradeDone enables it again.
		this.enabled = false;
		
		BuildingInProgress bip = GetComponent<BuildingInProgress>();
		
		bip.upgrade();
		
		bi.state = "Building In Progress";
		
		playerInfo.subtractCurGold(bi.price);
		
	}

}
