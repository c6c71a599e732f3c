/*
 * Manages a building the player is still placing. Each left click on the world outside the two
 * on-screen buttons snaps the building onto a 4-unit grid, and accept and cancel buttons float
 * above it. Accept hands the building to BuildingInProgress, enables and selects its Selected
 * component, charges bi.price and disables this component; cancel destroys the object. The button
 * rects are rewritten on every OnGUI pass and read in Update so that clicks on them don't move the
 * building. Subclasses extend accept to raise their building count.
 */
using UnityEngine;

public class PrepareToBuild : MonoBehaviour {

	public GUIStyle rectStyle;
	
	public Rect acceptButton;
	public Rect cancelButton;
	
	public int price;
	
	public GUIStyle acceptStyle;
	public GUIStyle cancelStyle;
	public PlayerInformation playerInfo;
	
	public BuildingInformation bi;
	
	public virtual void Awake()
	{
		// Found in Awake so that Start, Update and subclass accept overrides can rely on it.
		playerInfo = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
		bi = GetComponent<BuildingInformation>();
	}
	
	// Use this for initialization
	public virtual void Start () {
		// Shows the placement model until accept hides it again.
		bi.chooseLocationModel.SetActive(true);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Input.mousePosition has y measured from the bottom, so it is flipped to compare against
		// the GUI-space button rects.
		if(!acceptButton.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
		{
			if(!cancelButton.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
			{
				if(Input.GetMouseButtonDown(0))
				{
					Vector3 mousePos = Input.mousePosition;
					Camera camera = GameObject.Find("Main Camera").camera;
					Ray ray = camera.ScreenPointToRay(mousePos);
					
					RaycastHit hitInfo;
					
					if(Physics.Raycast(ray, out hitInfo, 100))
					{
						// Footprint in cells: a localScale.x of 8 gives a width of 2.
						int width = (int)(transform.localScale.x)/4;
						int height = (int)(transform.localScale.z)/4;
						int countX, countZ;
						// The grid starts at x 73 with 4-unit cells; hits outside cells 0..37 (x 73 to
						// 225) are clamped to cell 0 or 37. For example x 100 gives cell 6.
						if(hitInfo.point.x < 73){countX = 0;}
						else if(hitInfo.point.x >= 225){countX = 37;}
						else{countX = (int)((hitInfo.point.x - 73)/4);}
						
						if(hitInfo.point.z < 33){countZ = 0;}
						else if(hitInfo.point.z >= 185){countZ = 37;}
						else{countZ =(int)( (hitInfo.point.z - 33)/4);}
						
						// Offsets the building by half its footprint. For example, cell 6 with
						// width 2 gives 73 + 24 + 4 = 101.
						int newX = 73 + 4*countX + ((width/2)*4);
						int newZ = 33 + 4*countZ + ((height/2)*4);
						Vector3 newPos = new Vector3(newX, transform.position.y, newZ);
						transform.position = newPos;
					}
				}
			}
		}
	}
	
	void OnGUI ()
	{
		showAcceptButton();
		showCancelButton();
	}
	
	void showAcceptButton()
	{
		Camera cam = GameObject.Find("Main Camera").camera;
		Vector3 builPos = cam.WorldToScreenPoint(transform.position);
		builPos.y = Screen.height - (builPos.y + 1);
		Rect rect = new Rect(builPos.x-45, builPos.y-60,40,40);
		
		// Stored for the hit test in Update, which reads the rect from the most recent GUI pass.
		acceptButton = rect;
		if(GUI.Button(rect, "", acceptStyle))
		{
			accept();
		}
	}
	
	void showCancelButton()
	{
		Camera cam = GameObject.Find("Main Camera").camera;
		Vector3 builPos = cam.WorldToScreenPoint(transform.position);
		builPos.y = Screen.height - (builPos.y + 1);
		Rect rect = new Rect(builPos.x+5, builPos.y-60,40,40);
		
		cancelButton = rect;
		if(GUI.Button(rect,"",cancelStyle))
		{
			cancel();
		}
	}
	
	public virtual void accept()
	{
		bi.chooseLocationModel.SetActive(false);
		bi.state = "Building In Progress";
		BuildingInProgress buildingInProgress = gameObject.GetComponent<BuildingInProgress>();
		buildingInProgress.upgrade();
		
		// Selected has to be enabled before select, because select returns early when disabled.
		Selected selected = gameObject.GetComponent<Selected>();
		selected.enabled = true;
		selected.select();
		
		playerInfo.subtractCurGold(bi.price);
		
		// Disabling stops the grid snapping and the two buttons.
		enabled = false;
	}
	
	void cancel()
	{
		Destroy(gameObject);
	}
	
}
