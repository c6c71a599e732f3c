/*
 * Draws the resource bar in the top-right corner from values copied out of the shared
 * PlayerInformation on every Update. The fill width scales with the current/max ratio. The button
 * beside the bar opens the market HUD on toolbar tab 4; when the resource is already full, a
 * disabled icon is drawn instead.
 */
using UnityEngine;

public class ResourceHUD : MonoBehaviour {
	public float curResource;
	public float maxResource;
	public GUIStyle resourceCover;
	public GUIStyle resourceBar;
	public GUIStyle resourceLabel;
	public GUIStyle resourceIcon;
	
	public GUIStyle addResourceIcon;
	public GUIStyle unableAddGoldICon;
	
	private PlayerInformation playerInfo;
	// Use this for initialization
	void Start () {
		playerInfo = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
	}
	
	// Update is called once per frame
	void Update () {
		getResourceInfo();
	}
	
	void OnGUI()
	{
		showResourceBar();
		showResourceIcon();
		showAddResourceIcon();
	}
	
	void showResourceBar()
	{	
		GUI.Box(new Rect(Screen.width - 230, 70, 160, 40),"", resourceCover);
		// The 156-pixel inner width is scaled by the ratio, so 50/200 gives 0.25 and a 39-pixel
		// fill.
		GUI.Box(new Rect(Screen.width - 228, 72, 156*getResourceRate(curResource, maxResource), 36),"",resourceBar);
		GUI.Label(new Rect(Screen.width - 228, 72, 156, 36), curResource+"/"+maxResource, resourceLabel);
	}
	
	void showResourceIcon()
	{
		GUI.Box(new Rect(Screen.width - 280, 70, 40, 40),"", resourceIcon);
	}
	
	void showAddResourceIcon()
	{
		// The values are copied from ints, so a full store compares exactly equal.
		if(curResource == maxResource)
		{
			GUI.Box(new Rect(Screen.width - 60, 70, 40, 40),"",unableAddGoldICon);
		}
		else if(GUI.Button(new Rect(Screen.width - 60, 70, 40, 40),"",addResourceIcon))
		{
			GameObject market = GameObject.Find("MarketHUD");
			MarketDisplayer md = market.GetComponent<MarketDisplayer>();
			md.isOpen = true;
			// Opens the market on toolbar index 4 by setting fields on its MarketDisplayer.
			md.toolBarIndex = 4;
		}
	}
	
	float getResourceRate(float cur, float max)
	{
		float res = cur/max;
		// Ratios at or below 0.08 are raised to 0.08 so a sliver of the bar stays visible, and
		// ratios at or above 1 are capped so an overfull store doesn't overflow the frame.
		if(res <= 0.08f)
		{
			res = 0.08f;
		}
		else if(res >= 1.0f)
		{
			res = 1.0f;
		}
		return res;
	}
	
	void getResourceInfo()
	{
		curResource = playerInfo.curResource;
		maxResource = playerInfo.maxResource;
	}
}
