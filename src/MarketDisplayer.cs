/*
 * Runs a full-screen shop window while isOpen is true. It lists building prefabs per tab as cards
 * in a horizontal scroll view and turns a card click into either an immediate placement or a
 * pending confirmation dialog. Gold-priced cards are enabled only when the matching
 * PlayerInformation counter is not at its maximum and the player has enough gold. Clicking one
 * closes the market at once and spawns a copy through createTempObject. Gem and cash cards instead
 * store the prefab in buyObject and set isBuy, so windowFunction draws showBuyDialog on later
 * frames until OK or Cancel clears it.
 */
using UnityEngine;

public class MarketDisplayer : MonoBehaviour {

	public bool isOpen;
	/// <summary>
	/// One prefab array per tab; toolBarIndex 0 to 4 selects economics, towers, decorations, mics
	/// and gems in that order. Every element needs a BuildingInformation component, because
	/// showBuildingInformation reads it without a null check.
	/// </summary>
	public GameObject[] economics, towers, decorations, mics, gems;
	/// <summary>
	/// While true, windowFunction draws the confirmation dialog for buyObject on every GUI pass. It
	/// is set only by the gem and cash card buttons.
	/// </summary>
	private bool isBuy;

	
	public GUIStyle marketCover, closeIcon, cardTitle;
	public GUIStyle cardBuyIcon , unableCardBuyIcon;
	private GameObject buyObject;
	private PlayerInformation playerInfo;
	
	
	private Rect windowRect;
	public int toolBarIndex;
	private string[] toolBarStrings = {"Economic", "towers", "Decoration", "Mics", "Gem"};
	private Vector2 scrollViewVector = Vector2.zero;
	/// <summary>
	/// Content size of the scroll view. generateBuildingCard resizes it to fit the current card
	/// row.
	/// </summary>
	private Rect innerRect = new Rect(0, 0, 1180, 380);
	
	private float startTime;
	private int restSeconds;
	private int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	
	// Use this for initialization
	void Start () {
		windowRect = new Rect(0, 0, Screen.width, Screen.height);
		// An object named "GameContent" carrying PlayerInformation must exist when Start runs.
		// Every price check and payment goes through this reference.
		playerInfo = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		
		if(isOpen){
			
			showMarket();
			
		}
		
	}
	
	void showMarket(){
		
		// GUI.Window calls windowFunction inside this call, and the returned rect is stored back
		// so the next pass draws the window at the same place.
		windowRect = GUI.Window(0, windowRect, windowFunction, string.Empty, marketCover);
		
	}
	
	void windowFunction(int windowID){
		// The dialog is drawn last so it lies over the cards drawn before it in the same pass.
		showCloseMarkertIcon();
		showTabbar();
		showBuildingList();
		if(isBuy){
			showBuyDialog();
		}
	}
	
	void showCloseMarkertIcon(){
		// Closing only clears isOpen. isBuy and buyObject stay as they are, so a dialog still
		// pending appears again when the market is reopened.
		if(GUI.Button(new Rect(Screen.width - 100, 20, 80, 40), string.Empty, closeIcon)){
			closeMarket();
		}
		
	}
	
	void showTabbar(){
		toolBarIndex = GUI.Toolbar(new Rect(Screen.width / 2 - 600, 120, 1200,40 ), toolBarIndex, toolBarStrings);
	}
	
	void showBuildingList(){
		
		// The viewport is 1200 by 400 and centred. Content is 380 high, so only horizontal
		// scrolling occurs.
		scrollViewVector = GUI.BeginScrollView(new Rect(Screen.width / 2 - 600 , 200, 1200, 400), scrollViewVector, innerRect);
		
		// An index outside 0 to 4 leaves the scroll view empty.
		if(toolBarIndex == 0){
			
			generateBuildingCard(economics);
			
		}
		else if(toolBarIndex == 1){
			
			generateBuildingCard(towers);
			
		}
		else if(toolBarIndex == 2){
			
			generateBuildingCard(decorations);
			
		}
		else if(toolBarIndex == 3){
			
			generateBuildingCard(mics);
			
		}
		else if(toolBarIndex == 4){
			
			generateBuildingCard(gems);
			
		}
		
		GUI.EndScrollView();
		
	}
	
	void generateBuildingCard(GameObject[] objects){
		
		// An empty array shows one placeholder card. innerRect keeps whatever width the last
		// non-empty tab gave it.
		if(objects.Length >= 1){
			
			// Each card takes 240 units including a 5 unit gap. For example, 3 prefabs give a
			// content width of 720, with cards at x 0, 240 and 480, each 235 wide.
			innerRect = new Rect(0, 0, 240 * objects.Length, 380);
			
			for(int i = 0; i < objects.Length; i++){
				
				Rect cardRect;
				
				// Both branches give x 0 when i is 0, because 0 * 235 and 0 * 240 are equal.
				if(i == 0){
					
					cardRect = new Rect(0 + i * 235, 0, 235, 380);
					
				}
				else{
					
					cardRect = new Rect(0 + i * 240, 0, 235, 380);
					
				}
				
				// The group makes every rect in showBuildingInformation relative to the card's
				// top-left corner.
				GUI.BeginGroup(cardRect);
				
				showBuildingInformation(objects[i]);
				
				GUI.EndGroup();
				
			}
			
		}
		else{
			
			Rect cardRect = new Rect(0, 0, 235, 380);
			GUI.Box(cardRect, "Under Development");
			
		}
		
		
		
	}
	
	void showBuildingInformation(GameObject building){
		
		BuildingInformation bi = building.GetComponent<BuildingInformation>();
		
		// The gem cost of these two cards is recomputed from PlayerInformation on every pass and
		// written onto the prefab's component. A cost of 0 shows "N/A" in the buy slot.
		if(bi.title == "Max Gold"){
			
			bi.gem = playerInfo.getGemPaymentForGold();
			if(bi.gem == 0){
				
				GUI.Box(new Rect(3, 323, 229, 54), "N/A", unableCardBuyIcon);
				
			}
			
		}
		else if(bi.title == "Max Resource"){
			
			bi.gem = playerInfo.getGemPaymentForResource();
			
			if(bi.gem == 0){
				
				GUI.Box(new Rect(3, 323, 229, 54), "N/A", unableCardBuyIcon);
				
			}
			
		}
		
		
		
		
		// The layers are the frame, the thumbnail filling the top 320 units, and the title laid
		// over the thumbnail. The buy slot is the 54 unit strip below.
		GUI.Box(new Rect(0, 0, 235, 380), string.Empty);
		GUI.Box(new Rect(3, 3, 229, 320), string.Empty, bi.thumbnail);
		GUI.Label(new Rect(3, 6, 235, 40 ), bi.title, cardTitle);
		
		// A positive gold price takes precedence, then gem, then cash. A gold card whose title and
		// type match none of the four cases below draws no buy control.
		if(bi.price > 0){
			
			if(bi.title == "Barrack"){
			
				// The cap test uses !=, so the button stays enabled as long as the count differs
				// from the maximum.
				if(playerInfo.curNumberOfBR != playerInfo.maxNumberOfBR){
				
					if(playerInfo.curGold >= bi.price){
						
						if(GUI.Button(new Rect(3, 323, 229, 54), bi.price + " Gold", cardBuyIcon)){
							
							Debug.Log("asdasd");
						
							// The gold path closes both the market and any dialog and places the
							// building immediately, without going through showBuyDialog.
							isBuy = false;
							isOpen = false;
							createTempObject(building);
							
							
							
						}
						
					}else{
						
						GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
						
					}
					
				}else{
					
					GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
					
				}
				
			}
			else if(bi.title == "Gold Generator"){
				Debug.Log("a");
				if(playerInfo.curNumberOfGG != playerInfo.maxNumberOfGG){
					Debug.Log("a1");
					if(playerInfo.curGold >= bi.price){
						Debug.Log("a2");
						if(GUI.Button(new Rect(3, 323, 229, 54), bi.price + " Gold", cardBuyIcon)){
							Debug.Log("a3");
							createTempObject(building);
							
							
							isBuy = false;
							isOpen = false;
							
						}
						
					}else{
						
						GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
						
					}
					
				}else{
					
					GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
					
				}
				
			}
			else if(bi.title == "Gold Storage"){
				
				if(playerInfo.curNumberOfGS != playerInfo.maxNumberOfGS){
					
					if(playerInfo.curGold >= bi.price){
						
						if(GUI.Button(new Rect(3, 323, 229, 54), bi.price + " Gold", cardBuyIcon)){
							
							
							isBuy = false;
							isOpen = false;
							createTempObject(building);
							
							
						}
						
					}else{
						
						GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
						
					}
					
				}else{
					
					GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
					
				}
				
			}
			else if(bi.type == "Tower"){
				
				if(playerInfo.curNumberOfTower != playerInfo.maxNumberOfTower){
					
					if(playerInfo.curGold >= bi.price){
						
						if(GUI.Button(new Rect(3, 323, 229, 54), bi.price + " Gold", cardBuyIcon)){
							
							
							isBuy = false;
							isOpen = false;
							createTempObject(building);
							
							
						}
						
					}else{
						
						GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
						
					}
					
				}else{
					
					GUI.Box(new Rect(3, 323, 229, 54), bi.price + " Gold", unableCardBuyIcon);
					
				}
				
			}
			
		}
		else if(bi.gem > 0){
			
			if(playerInfo.gem >= bi.gem){
				
				if(GUI.Button(new Rect(3, 323, 229, 54), bi.gem + " Gem", cardBuyIcon)){
					
					// Gem purchases are deferred. The prefab is remembered so the dialog can read
					// its price and title.
					isBuy = true;
					buyObject = building;
					
				}
				
			}else{
				
				// The unaffordable gem card is drawn as a button in the disabled style, and its
				// click result is ignored.
				GUI.Button(new Rect(3, 323, 229, 54), bi.gem + " Gem", unableCardBuyIcon);
				
			}
			
		}
		else if(bi.cash > 0){
			
			if(GUI.Button(new Rect(3, 323, 229, 54),"$ " + bi.cash, cardBuyIcon)){
				
				isBuy = true;
				buyObject = building;
				
			}
			
		}
		
	}
	
	void showBuyDialog(){
		
		// buyObject is always assigned together with isBuy, so it is set whenever this runs.
		BuildingInformation bi = buyObject.GetComponent<BuildingInformation>();
		
		if(bi.price > 0){
			
			// The dialog is 250 by 150, with its top-left corner 125 units left of and above the
			// screen centre.
			GUI.BeginGroup(new Rect(Screen.width /2 - 125, Screen.height /2 - 125, 250, 150));
			
			GUI.Box(new Rect(0, 0, 250, 150), string.Empty);
			
			GUI.Label(new Rect(5, 5, 240, 80), "You have to pay " + bi.price + " Gold");
			
			if(GUI.Button(new Rect(5, 95, 100, 40), "OK")){
				
				isBuy = false;
				
				isOpen = false;
				
				playerInfo.subtractCurGold(bi.price);
				
				createTempObject(buyObject);
				
			}
			
			// Cancel only drops the pending purchase, and the market stays open.
			if(GUI.Button(new Rect(115, 95, 100, 40), "Cancel")){
				
				isBuy = false;
				
			}
			
			GUI.EndGroup();
			
		}
		else if(bi.gem > 0){
			
			GUI.BeginGroup(new Rect(Screen.width /2 - 125, Screen.height /2 - 125, 250, 150));
			
			GUI.Box(new Rect(0, 0, 250, 150), string.Empty);
			
			GUI.Label(new Rect(5, 5, 240, 80), "You have to pay " + bi.gem + " Gem");
			
			if(GUI.Button(new Rect(5, 95, 100, 40), "OK")){
				
				// Only these two titles grant anything. The gem price is deducted after the grant,
				// whatever the title.
				if(bi.title == "Max Gold"){
					playerInfo.addFullGold();
				}
				else if(bi.title == "Max Resource"){
					playerInfo.addFullResource();
				}
				playerInfo.substractGem(bi.gem);
				
				isBuy = false;
				
				isOpen = false;
				
			}
		
			if(GUI.Button(new Rect(115, 95, 100, 40), "Cancel")){
				
				isBuy = false;
				
			}
			
			GUI.EndGroup();
			
		}
		else if(bi.cash > 0){
			
			GUI.BeginGroup(new Rect(Screen.width /2 - 125, Screen.height /2 - 125, 250, 150));
			
			GUI.Box(new Rect(0, 0, 250, 150), string.Empty);
			
			GUI.Label(new Rect(5, 5, 240, 80), "You have to pay " + bi.cash + " Gold");
			
			if(GUI.Button(new Rect(5, 95, 100, 40), "OK")){
				
				playerInfo.addGem(-bi.gem);
				
				isBuy = false;
				
				isOpen = false;
				
			}
		
			if(GUI.Button(new Rect(115, 95, 100, 40), "Cancel")){
				
				isBuy = false;
				
			}
			
			GUI.EndGroup();
			
		}
		
		
	}
	
	void createTempObject(GameObject gameObject){
		
		// The int overload of Random.Range excludes its maximum, giving X 73 to 228 and Z 33 to
		// 188. Both minimums match the grid origin that NormalStateBuild snaps to.
		int randomX = Random.Range(73,229);
		int randomZ = Random.Range(33,189);
		GameObject cameraObject = GameObject.Find("Camera");
		// The object named "Camera" must exist. It is placed at height 40, offset 20 units down on
		// both X and Z from the new spot.
		cameraObject.transform.position = new Vector3(randomX - 20, 40, randomZ - 20);
		
		// The copy keeps the prefab's own height and only takes the random X and Z.
		Vector3 pos = new Vector3(randomX, gameObject.transform.position.y, randomZ);
		
		GameObject building = Instantiate(gameObject, pos, Quaternion.identity) as GameObject;
		
		// The copy is renamed to its title, replacing the default instantiated name.
		building.name = gameObject.GetComponent<BuildingInformation>().title;
		
		
	}
	
	void closeMarket(){
		
		isOpen = false;
		
	}
	
	/// <summary>
	/// Each 500 missing gold costs one gem, rounded down. With maxGold 5000 and curGold 1200, 3800
	/// / 500 = 7.6 gives 7.
	/// </summary>
	int getGemPaymentForGold(){
		
		float goldRest = playerInfo.maxGold - playerInfo.curGold;
		
		return (int)(goldRest / 500.0f);
		
		
	}
	
}
