/*
 * Draws a small health bar over a building outside the normal game state, and applies hits to that
 * building. Update copies hit points from the sibling BuildingInformation and, in combat, fetches
 * the combat camera that OnGUI and printDamage project with. printDamage deducts HP unless the hit
 * missed, then spawns floating text bound to this building.
 */
using UnityEngine;

public class BuildingHPGUI : MonoBehaviour {
	public GUIStyle hpBar;
	public GUIStyle hpLayer;
	public GameObject guiText;

	public float maxHp;
	public float curHp;
	
	private BuildingInformation bi;
	private Camera cam;
	private StateController stateControl;
	private bool isShow;
	
	// Use this for initialization
	void Start () {
		bi = GetComponent<BuildingInformation>();
		stateControl = GameObject.Find("StateController").GetComponent<StateController>();
	}
	
	// Update is called once per frame
	void Update () {
		maxHp = bi.hitPoint;
		curHp = bi.curHitPoint;
		
		if(stateControl.isNormal)
		{
			isShow = false;
		}
		else
		{
			isShow = true;
			cam = GameObject.Find("CameraCombat").camera;
		}
	}
	
	void OnGUI()
	{
		if (isShow)
		{
		   showHPLayer();
		   showHPBar();
	    }
	}
	
	private void showHPBar()
	{
		Vector3 friendPos = cam.WorldToScreenPoint(transform.position);
	    // Screen space counts y upward and GUI space counts it downward, so y is flipped here.
	    friendPos.y = Screen.height - (friendPos.y + 1);     
	    float barRate = curHp/maxHp;
	    
	    // The fill is 50 px wide times the HP ratio: 30 of 120 HP gives 12.5 px, drawn over the
	    // full 50 px layer that OnGUI draws first.
	    Rect rect1 = new Rect(friendPos.x - 25, friendPos.y - 12, 10*5*barRate, 5);
	    GUI.Box(rect1,string.Empty,hpBar);
	}
	
	private void showHPLayer()
	{
	    Vector3 friendPos = cam.WorldToScreenPoint(transform.position);
	    friendPos.y = Screen.height - (friendPos.y + 1);
	    
	    Rect rect = new Rect(friendPos.x - 25, friendPos.y - 12, 10*5, 5);
	    GUI.Box(rect,string.Empty,hpLayer);
	}
	
	public void deductHP(int hp)
	{
		bi.curHitPoint -= hp;
		
		if(bi.curHitPoint <= 0)
		{
		   // The headquarters is only marked dead; any other building is also destroyed.
		   if(bi.title == "Head Quater")
		   {
		   		bi.curHitPoint = 0;
				bi.isDead = true;
		   }
		   else
		   {
				bi.curHitPoint = 0;
				bi.isDead = true;
				Destroy(gameObject);
		   }
		}
	}
	
	public void printDamage(int damage, string type)
	{
		string printText;
		if(type == "miss")
		{
		   printText = "Miss";
		}
		else if(type == "crit")
		{
		   printText = "Crit - " + damage;
		   deductHP(damage);
		}
		else
		{
			printText = "- " + damage;
			deductHP(damage);
		}
		
	   Vector2 pos = cam.WorldToScreenPoint(transform.position);
	   GameObject textObject = Instantiate(guiText, new Vector3(0,1,0), Quaternion.identity) as GameObject;
	   textObject.guiText.text = printText;
	   HPAdjustment hp = textObject.GetComponent<HPAdjustment>();
	   hp.currentObject = gameObject;
	}
	
	
}
