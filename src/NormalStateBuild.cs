/*
 * Base behaviour for a placed building. While selected it draws move, upgrade, sell and extra
 * controls in three bottom-centre slots. move() switches to a move mode in which clicks snap the
 * building onto a 4 unit grid, and Done or Cancel leaves that mode and can restore the old
 * position. isSelected and isMoved are switched together, so only one set of controls shows at a
 * time. Subclasses fill in the virtual hooks.
 */
using UnityEngine;
using System.Collections.Generic;

public class NormalStateBuild : MonoBehaviour {

	public bool isSelected, isMoved;
	
	public GUISkin customSkin;
	
	public PlayerInformation playerInfo;
	public BuildingInformation bi;
	
	public GUIStyle moveStyle, upgradeStyle, sellStyle, unclickUpgrade, unclickMove, doneStyle, cancelStyle;
	
	public GameObject myTrigger;
	
	private Vector3 lastPosition;
	
	private Rect moveDone, moveCancel;
	
	/// <summary>
	/// Slots 0, 1 and 2 are 60 units square, at -65, +5 and +75 from the screen centre and 80 units
	/// above the bottom edge. Move uses slot 0 and sell uses slot 2. Slot 1 is left to showUpgrade,
	/// which this class draws nothing into.
	/// </summary>
	public List<Rect> availableRect = new List<Rect>();
	
	/// <summary>
	/// Only gates the Done button. This class never changes it from its default.
	/// </summary>
	public bool isValid = true;
	
	// Use this for initialization
	public virtual void Awake () {
		
		playerInfo = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
		
		bi = GetComponent<BuildingInformation>();
		
	}
	
	
	public virtual void Start(){
		
		Rect rect1 = new Rect(Screen.width / 2 - 65, Screen.height - 80, 60, 60);
		Rect rect2 = new Rect(Screen.width / 2 + 5, Screen.height - 80, 60, 60);
		Rect rect3 = new Rect(Screen.width / 2 + 75, Screen.height - 80, 60, 60);
		
		availableRect.Add(rect1);
		availableRect.Add(rect2);
		availableRect.Add(rect3);
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		
		if(isMoved){
			
			if(Input.GetMouseButtonDown(0)){
				
				Vector3 pos = Input.mousePosition;
				
				// Requires an object named "Main Camera". The raycast below ignores colliders
				// farther than 100 units.
				Camera cam =  GameObject.Find("Main Camera").camera;
				
				
				Ray ray = cam.ScreenPointToRay(pos);
				
				RaycastHit hit;
				
				if(Physics.Raycast(ray, out hit, 100)){
					
					// The cast applies to localScale.x before the integer division. A scale of 8
					// gives 2, and a scale of 3 gives 0.
					int halfWidth = (int)transform.localScale.x / 4;
					int halfHeight = (int)transform.localScale.z / 4;
					
					
					int countX;
					
					// The grid origin is x 73 with 4 unit cells, and the index is clamped to 0 to
					// 37. Hits in [221, 225) also yield 37.
					if(hit.point.x < 73){
						
						countX = 0;
						
					}
					else if(hit.point.x >= 225){
						
						countX = 37;
						
					}
					else{
						
						countX = (int)((hit.point.x - 73)/4);
						
					}
					
					int countZ;
					
					if(hit.point.z < 33){
						
						countZ = 0;
						
					}
					else if(hit.point.z >= 185){
						
						countZ = 37;
						
					}
					else{
						
						countZ = (int)((hit.point.z - 33)/4);
					}
					
					// The building is shifted by whole cells for its size. With scale 8 and a hit
					// at x 100.5, countX is 6 and newX = 73 + 24 + 4 = 101.
					int newX = 73 + (4 * countX) + (halfWidth / 2) * 4;
					int newZ = 33 + (4 * countZ) + (halfHeight / 2) * 4;
					
					
					// A click on the Done or Cancel button does not also move the building.
					if(!validateMoveArea()){
						
						Vector3 newPos = new Vector3(newX, transform.position.y, newZ);
					
						transform.position = newPos;
						
					}
					
				}
				
			}
			
		}
		
	}
	
	public virtual void OnGUI(){
		
		if(isSelected){
			
			
			showMove();
			showUpgrade();
			showSell();
			showExtra();
			
		}
		
		if(isMoved){
			
			showMoveOption();
			
		}
		
	}
	
	
	public virtual void showMove(){
		
		
		if(GUI.Button(availableRect[0], string.Empty, moveStyle)){
			
			move();
			
			
		}
		
		
	}
	
	
	void showMoveOption(){
		
		// Done takes slot 0's position and Cancel takes slot 1's, the same positions
		// validateMoveArea tests.
		moveDone = new Rect(Screen.width / 2 - 65, Screen.height - 80, 60, 60);
		if(isValid){
			
			if(GUI.Button(moveDone, string.Empty, doneStyle)){
				isSelected = true;
				isMoved = false;
				Selected selected = gameObject.GetComponent<Selected>();
				selected.enabled = true;
				bi.chooseLocationModel.SetActive(false);
				myTrigger.SetActive(true);
			}
		}else{
			
			GUI.Box(moveDone, string.Empty , unclickMove);
			
		}
		
		
		
		moveCancel = new Rect(Screen.width / 2 + 5, Screen.height - 80, 60, 60);
		if(GUI.Button(moveCancel, string.Empty, cancelStyle)){
			
			isSelected = true;
			isMoved = false;
			// Cancel puts back the position saved by move(). Both buttons otherwise undo move()'s
			// component changes.
			gameObject.transform.position = lastPosition;
			Selected selected = gameObject.GetComponent<Selected>();
			selected.enabled = true;
			bi.chooseLocationModel.SetActive(false);
			myTrigger.SetActive(true);
			
		}
		
		
	}
	
	public virtual void showUpgrade(){
		
		
		
	}
	
	public virtual void showSell(){
		
		// The building titled "Head Quater" gets no sell button. The label shows price / 2, the
		// refund sell() pays.
		if(bi.title != "Head Quater"){
			
			if(GUI.Button(availableRect[2], bi.price / 2 + "", sellStyle)){
				
				sell();
				
				
				
			}
			
		}
		
	}
	
	public virtual void showExtra(){
		
		
		
	}
	
	public virtual void playAnimation(){
		
		
	}
	
	public virtual void buildingSpecification(){
		
		
		
	}
	
	public bool validateArea(){
		
		foreach(Rect r in availableRect){
			
			// GUI rects are measured from the top of the screen and Input.mousePosition from the
			// bottom, so y is flipped before testing.
			if(r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))){
				
				return true;
				
			}
			
		}
		
		return false;
		
	}
	
	/// <summary>
	/// Saves the position for Cancel, disables Selected, shows chooseLocationModel and hides
	/// myTrigger until Done or Cancel.
	/// </summary>
	public void move(){
		
		isSelected = false;
		
		isMoved = true;
		
		lastPosition = gameObject.transform.position;
		
		Selected selected = gameObject.GetComponent<Selected>();
		
		selected.enabled = false;
		
		bi.chooseLocationModel.SetActive(true);
		
		myTrigger.SetActive(false);
		
	}
	
	public virtual void sell(){
		
		// The refund is half the price, as the sell button shows. For example, price 400 returns
		// 200 gold.
		int returnGold = bi.price/2;
		
		playerInfo.addCurGold(returnGold);
		
		Destroy(gameObject);
		
		
		
	}
	
	public bool validateMoveArea(){
		
		if(moveDone.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))){
				
			return true;
				
		}
		
		if(moveCancel.Contains(new Vector2(Input.mousePosition.x , Screen.height - Input.mousePosition.y))){
			
			return true;
			
		}
		
		
		return false;
		
	}
	/// <summary>
	/// Re-enables this component, runs the subclass hook and shows the selection controls again.
	/// </summary>
	public virtual void upgradeDone(){
			
		this.enabled = true;
		buildingSpecification();
		
		isSelected = true;
	}
	
	
}
