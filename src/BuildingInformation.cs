using UnityEngine;

/// <summary>
/// Per-building data read by the upgrade timers, health bar and GUI.
/// </summary>
public class BuildingInformation : MonoBehaviour {
	
	// general 
	public string title;
	public string type; // offensive, defensive
	public int level = 1;
	public string description;
	public int price;
	public int hitPoint;
	public int curHitPoint;
	public int damage;
	// is attribute for offensive
	public int time; // duration to create/upgrade
	public float attackSpeed; //  is attribute for offensive
	public int cash; // store for cash
	public int gem; // gem could be a payment to skip waiting time
	public string state; // is attribute for for defensive
	
	// set condition for development
	public int maxLevel;
	public bool isDead;
	public GameObject buildingModel;
	public GameObject selectModel;
	public GameObject chooseLocationModel;
	public GUIStyle thumbnail;
	public GameObject radius;
	
	private StateController sc;
	private PlayerInformation playerInfo;
	
	void Awake()
	{
		sc = GameObject.Find("StateController").GetComponent<StateController>();
		playerInfo = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Only the building titled "Max Gold" recomputes its gem price each frame.
		if(title == "Max Gold")
		{
			gem = getGemPaymentForGold();
		}
		else if(title == "Max Resource")
		{
		}
		
		// The range marker shows only outside the normal state, and only when one is assigned.
		if(radius)
		{
			if(sc.isNormal)
			{
				radius.SetActive(false);
			}
			else
			{
				radius.SetActive(true);
			}
		}
	}
	
	private int getGemPaymentForGold()
	{
		// One gem per full 500 gold of free space: 1200 free gold costs 2 gems.
		float space = playerInfo.maxGold - playerInfo.curGold;
		return (int)(space/500);
	}
	
	private int getGemPaymentForResource()
	{
		float space = playerInfo.maxGold - playerInfo.curGold;
		return (int)(space/500);
	}
	
	public void increaseLevel()
	{
		level ++;
	}
}
