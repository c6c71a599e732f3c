/*
 * Spawns regular enemies from three portals at random intervals until maxWave1 have appeared, then
 * spawns one boss, and freezes the game with a win or loss message. Update handles spawning and
 * the end checks, while OnGUI shows the message window whenever either end condition holds.
 * enemyKilled and curBoss are only read in this class.
 */
using UnityEngine;

public class WaveController : MonoBehaviour {

	public GameObject portal1;
	public GameObject portal2;
	public GameObject portal3;
	public GameObject[] enemy;
	public int wave1_No;
	public int maxWave1 = 30;
	public float delay;
	public float currentTime;
	public float startTime;
	public int enemyKilled;
	public int curBoss;
	
	private GameObject mainBuilding;
	public bool isShowQuest;
	public GUIStyle scrollStyle;
	public GUIStyle texting;
	public GUIStyle button;
	private string script;
	private Rect windowRect;
	
	private StateController sc;
	private bool isBoss;
	// Use this for initialization
	void Start () {
		// On a 1024x768 screen this gives x 387, y 94, width 262 and height 634.
		windowRect = new Rect(Screen.width/2 - 125,Screen.height/2 - 290 ,Screen.width/2 - 250, Screen.height/2 +250);
		sc = GameObject.Find("StateController").GetComponent<StateController>();
		mainBuilding = GameObject.FindGameObjectWithTag("MainBuilding");
	}
	
	// Update is called once per frame
	void Update () {
		currentTime = Time.time;
		// spawnEnemy adds one to wave1_No on each call, so with the default of 30, spawning stops
		// after 30 enemies.
		if( maxWave1 != wave1_No){
			if(currentTime - startTime > delay){
				// The integer Random.Range excludes its upper bound, so only enemy[0] to enemy[2]
				// are picked here; enemy[3] is kept for the boss.
				int rand = Random.Range(0, 3);
				if(rand == 0){
					spawnEnemy(enemy[0]);
				}else if(rand == 1){
					spawnEnemy(enemy[1]);
				}else{
					spawnEnemy(enemy[2]);
				}
				
				startTime = currentTime;
				// The integer overload returns only 3 or 4, so each gap is 3 or 4 seconds.
				delay = Random.Range(3, 5);
			}
		}
		
		if(maxWave1 == wave1_No && !isBoss){
			Instantiate(enemy[3], portal1.transform.position,Quaternion.identity);
			// isBoss limits the boss to a single spawn until restart clears it.
			isBoss = true;
		}
		
		// Victory requires curBoss to be 1 and a kill for each of the maxWave1 regular enemies.
		if(curBoss == 1 && enemyKilled == maxWave1){
			script = "Mission Complete";
			Time.timeScale = 0;
		}
		
		BuildingInformation bi = mainBuilding.GetComponent<BuildingInformation>();
		if(bi.isDead){
			script = "Mission Failed";
			Time.timeScale = 0;
		}
		
		
	}
	
	void OnGUI(){
		BuildingInformation bi = mainBuilding.GetComponent<BuildingInformation>();
		if(bi.isDead){
			showCombatDialog();
		}
		
		if(curBoss == 1 && enemyKilled == maxWave1){
			showCombatDialog();
		}
	}
	public void restart(){
		wave1_No = 0;
		enemyKilled = 0;
		curBoss = 0;
		isBoss = false;
	}
	
	void spawnEnemy(GameObject enemy){
		

		int rand = Random.Range(0, 3);
		Debug.Log(rand);
		if(rand == 0){
			Instantiate(enemy, portal1.transform.position,Quaternion.identity);
		}else if(rand == 1){
			Instantiate(enemy, portal2.transform.position,Quaternion.identity);
		}else{
			Instantiate(enemy, portal3.transform.position,Quaternion.identity);
		}
		
		wave1_No++;
	}
	
	void showCombatDialog(){
		windowRect = GUI.Window(0, windowRect,windowFunction,string.Empty,scrollStyle);
	}
	
	private void windowFunction(int windowID){
		GUI.Label(new Rect(40,80,290,400),script,texting);
		if(GUI.Button(new Rect(100,400,120,40),"Return Main Menu", button)){
			// The time scale is reset to 1 because the freeze set in Update would otherwise carry
			// into the loaded scene.
			Time.timeScale = 1;
			Application.LoadLevel("MainScene");
		}
	}
	
	private void removeUnrelatedObject(){
		GameObject[] enemy = GameObject.FindGameObjectsWithTag("Enemy");
		if(enemy.Length > 0){
			for(int i = 0; i < enemy.Length ; i++ ){
				Destroy(enemy[i]);
			}
		}
		
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if(player){
			Destroy(player);
		}
	}
}
