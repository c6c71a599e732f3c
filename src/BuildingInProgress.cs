using UnityEngine;

// we need to create different class script for each tower/buildings because we don't want to define any weird 
// settings in the inspector view as for correct animation playing
/// <summary>
/// Base upgrade timer for a building: counts bi.time down, shows the seconds left, and offers a
/// gem purchase to finish early.
/// </summary>
public class BuildingInProgress : MonoBehaviour {
	
	public bool isShow; // GUI to show building time
	public float coolDown;
	public bool coolDownStart;
	public bool isSelected; // for payment
	
	public string upgradeToNextLevelStart;
	public string upgradeToNextLevelDone;
    
	public Rect fastRect; // to decide whether payment is fulfilled
	public BuildingInformation bi;
	public NormalStateBuild nsb;
	public PlayerInformation playerInfo;
	public GUISkin customSkin;
	
	public virtual void Awake()
	{
		bi = gameObject.GetComponent<BuildingInformation>();
		nsb = gameObject.GetComponent<NormalStateBuild>();
		playerInfo = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
		
		// Runs in Awake so bi.time and price are set for the current level before Start copies
		// bi.time into coolDown.
		adjustTimeBaseOnLevel();
	}
	
	public virtual void Start () {
		coolDown = bi.time;
		getAnimation();
	}
	
	public virtual void Update () {
	  if(coolDownStart)
		{
			coolDown -= Time.deltaTime;
			// On expiry the state goes back to "Normal" and NormalStateBuild is told before this
			// component finishes the upgrade.
			if(coolDown <= 0)
			{ 
				bi.state = "Normal";
				nsb.upgradeDone();
				upgradeDone();
			}
		}
	}
	
	public virtual void OnGUI()
	{
		// The skin is set on every GUI pass because GUI.skin is shared by all OnGUI calls.
		GUI.skin = customSkin;
		
		if(isShow)
		{
		   DisplayTime();
		}
		
		if(isSelected)
		{
			showFastBuilding();
		}
	}
	
	private void showFastBuilding()
	{
		// fastRect is stored so validateArea can test later clicks against the last drawn button.
		fastRect = new Rect(Screen.width/2 - 100, Screen.height - 80, 200, 60);
		if(playerInfo.gem >= getGemForCoolDown())
		{
			if(GUI.Button(fastRect,"Upgrade Now " + getGemForCoolDown() + " gem"))
			{
				buyFastBuilding();
			}
		}
		else
		{
			GUI.Label(fastRect,"Need " + getGemForCoolDown() + " gem to fast Upgrade");
		}
	}
	
	private void DisplayTime()
	{
		Camera cam = GameObject.Find("Main Camera").camera;
		Vector3 pos = cam.WorldToScreenPoint(transform.position);
		pos.y = Screen.height - (pos.y + 1);
		
		// Truncation means the box hides once under one second remains, so the last second passes
		// without a number.
		int curTime = (int)coolDown;
		Rect rect = new Rect(pos.x - 75, pos.y - 50, 150, 30);
		
		if(curTime > 0)
		{
		   GUI.Box(rect,curTime.ToString());
		}
		else if (curTime == 0)
		{
			isShow = false;
		}
	}
	
	public virtual void upgradeAnimationStart()
	{
		bi.buildingModel.animation.Play(upgradeToNextLevelStart);
	}
	
	public virtual void upgradeAnimationDone()
	{
		bi.buildingModel.animation.Play(upgradeToNextLevelDone);
	}
	
	public virtual void firstTimeBuildingAnimation() // override it but leave it empty
	{
	}
	
	public bool validateArea()
	{
		// The mouse y is flipped to match the top-down GUI coordinates of fastRect.
		if(fastRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
	    {
	    	return true;
	    }
		return false;
	}
	
	/// <summary>
	/// One gem per full minute left, at least one: 61 to 119 seconds cost 1 gem, 150 seconds cost
	/// 2.
	/// </summary>
	public int getGemForCoolDown()
	{
		if(coolDown <= 60) 
		{
		   return 1;
		}
		return (int)coolDown/60;
	}
	
	// buy fast building
	public void buyFastBuilding()
	{
		playerInfo.substractGem(getGemForCoolDown());
		// Leaving half a second lets the next Update run the normal completion path instead of
		// duplicating it here.
		coolDown = 0.5f;
		isShow = false;
		isSelected = false;
	}
	
	public virtual void increaseBuildingLevel()
	{
		bi.increaseLevel();
		adjustTimeBaseOnLevel();
		getAnimation();
	}
		
	public virtual void getAnimation() // override it
	{
	}
	
	public virtual void upgrade()
	{
		// Re-enabling matters because upgradeDone disables the component, which stops Update and
		// OnGUI.
		this.enabled = true;
		isShow = true;
		coolDownStart = true;
		isSelected = true;
		
		getAnimation();
		upgradeAnimationStart();
		// coolDown restarts from bi.time, which adjustTimeBaseOnLevel set for the current level.
		coolDown = bi.time;
	}
	
	public virtual void upgradeDone()
	{	
		this.enabled = false;
		isShow = false;
		isSelected = false;
		coolDownStart = false;
		upgradeAnimationDone();
		// The level goes up after the done animation starts, so that animation uses the names
		// picked for the old level.
		increaseBuildingLevel();
		GetComponent<Selected>().isSelected = true;
	}
	
	public virtual void adjustTimeBaseOnLevel()
    {
	}
}
