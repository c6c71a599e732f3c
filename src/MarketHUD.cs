/*
 * Draws a 100 by 100 market button in the bottom-left corner. Clicking it sets isOpen on the
 * MarketDisplayer attached to the object named "MarketHUD".
 */
using UnityEngine;

public class MarketHUD : MonoBehaviour {
	
	public GUIStyle marketIcon;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		
		showMarketIcon();
		
	}
	
	void showMarketIcon(){
		
		if(GUI.Button(new Rect(20, Screen.height - 120, 100, 100), string.Empty, marketIcon)){
			
			showMarket();
			
		}
		
	}
	
	void showMarket(){
		
		GameObject markHud = GameObject.Find("MarketHUD");
		MarketDisplayer marketDisplayer = markHud.GetComponent<MarketDisplayer>();
		marketDisplayer.isOpen = true;
		
	}
	
}
