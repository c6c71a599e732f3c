/*
 * Runs a barrack's normal-state behaviour on top of the shared building base. When the barrack is
 * selected it draws an icon that opens or closes a dialog window, and that window offers a
 * one-time companion training. Upgrading disables this component, hands control to
 * BuildingInProgress and charges the upgrade price. Selling also lowers the player's barrack
 * count. The base class's availableRect list is read by fixed index, so the order of its rects
 * matters.
 */
using UnityEngine;

public class NormalStateBuildBarrack : NormalStateBuild {
	
	public GUIStyle barrackSpecIcon;
	public GUIStyle scrollStyle;
	public GUIStyle rabitIcon;
	public GUIStyle textStyle;
	
	/// <summary>
	/// Toggled by the spec icon; while true, OnGUI redraws the window on every GUI pass.
	/// </summary>
	private bool showSpec;
	/// <summary>
	/// Set once training is bought and not reset anywhere in this class, so the Train button
	/// appears at most once per barrack instance.
	/// </summary>
	private bool isTrain;
	private Rect windowRect;
	
	public NormalStateBuildBarrack () 
	{
	}
	
	public override void Start ()
	{
		base.Start ();
		// Kept in a field so the rect that GUI.Window returns carries over between GUI passes.
		windowRect = new Rect (Screen.width/2-125, Screen.height/2-290, Screen.width/2 - 250, Screen.height/2 + 50);
		Rect costRect = new Rect (Screen.width/2+145, Screen.height-80, 60,60);
		
		// Appended after base.Start, so it follows whatever rects the base adds; this class reads
		// indices 1 and 3.
		availableRect.Add (costRect);
	}
	
	public override void Update ()
	{
		base.Update ();
	}
	
	public override void OnGUI ()
	{
		base.OnGUI ();
		if(isSelected)
		{
			showBarrackSpecIcon();
		}
		
		if(showSpec)
		{
			showCombatDialog();
		}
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
		// A disabled MonoBehaviour gets no Update or OnGUI calls, so the normal-state buttons
		// disappear while BuildingInProgress takes over.
		enabled = false;
		BuildingInProgress buildingInProgress = GetComponent<BuildingInProgress>();
		buildingInProgress.upgrade();
		
		bi.state = "Building In Progress";
		playerInfo.subtractCurGold(bi.price);
	}
	
	public override void sell ()
	{
		base.sell ();
		playerInfo.curNumberOfBR--;
	}
	
	public void showBarrackSpecIcon()
	{
		if(GUI.Button(availableRect[3],"",barrackSpecIcon))
		{
			showSpec = !showSpec;
		}
	}
	
	void showCombatDialog()
	{
		// Window ID 0 is drawn by windowFunction, and the returned rect is stored for the next
		// pass.
		windowRect = GUI.Window(0, windowRect, windowFunction, "", scrollStyle);	
			
	}
	
	void windowFunction(int windowID)
	{
		string text = "Mr.Rabbit, a friendly animal around the forest, we can train them to support us when the enermy invader. Cost 200 gold";
		GUI.Box (new Rect (100, 80, 60, 60) ,"",rabitIcon);
		if(!isTrain)
		{
			if(GUI.Button (new Rect (180, 100, 80, 20), "Train"))
			{
				isTrain = true;
				// Charges a fixed 200 gold and sets the companion flag on the shared player
				// record.
				playerInfo.subtractCurGold(200);
				playerInfo.companion = true;
			}
		}
		else
		{
			GUI.Label (new Rect (180,100,80,20), "Trained", textStyle);
		}
		GUI.Label (new Rect (80, 170, 200, 200), text, textStyle);
	}
}
