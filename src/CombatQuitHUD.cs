using UnityEngine;

/// <summary>
/// Quit button for combat; the game is paused while its dialog is open.
/// </summary>
public class CombatQuitHUD : MonoBehaviour {
	
	public bool isShowDialog;
	public GUIStyle scrollStyle;
	public GUIStyle texting;
	public GUIStyle button;
	
	private StateController sc;
	private Rect windowRect;
	
	// Use this for initialization
	void Start () {
		windowRect = new Rect(Screen.width/2 - 125, Screen.height/2 - 290, Screen.width/2 - 250,Screen.height/2 + 250);
		sc = GameObject.Find("StateController").GetComponent<StateController>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(isShowDialog)
		{
			// A time scale of 0 freezes timers driven by deltaTime, so respawn and upgrade
			// countdowns stop too.
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
	
	void OnGUI()
	{
	  showQuitButton();
	  
	  if(isShowDialog)
	  {
	      showCombatDialog();
	  }
	}
    
	private void showQuitButton()
	{
	   if(GUI.Button(new Rect(Screen.width - 80,20,60,60),"Quit"))
	   {
	   	 // The button toggles the dialog, so a second press resumes time.
	   	 isShowDialog = !isShowDialog;
	   } 
	}
	
	private void showCombatDialog()
	{
	  windowRect = GUI.Window(0, windowRect, windowFunction, string.Empty,scrollStyle);
	}
	
	private void windowFunction(int windowID)
    {
      string instruction = "Quiting during combat will consider you are failed this mission\nPenalty will apply to player (deduct 500 gold)";
	  GUI.Label(new Rect(40,80,290,400),instruction,texting);
	  
	  if(GUI.Button(new Rect(40,400,120,40),"Accept",button))
	  {
		  // Accept takes the 500 gold penalty, returns to the normal state, clears the combat objects
		  // and closes the dialog; time runs again here, since this object is hidden in the normal state.
		  GameObject.Find("GameContent").GetComponent<PlayerInformation>().subtractCurGold(500);
		  sc.isNormal = true;
		  isShowDialog = false;
		  Time.timeScale = 1;
		  removeUnrelatedObject();
	  }
	  if(GUI.Button(new Rect(180,400,120,40),"Cancel",button))
	  {
		  isShowDialog = false;
	  }
    }
	
	private void removeUnrelatedObject()
	{
	  // Every object tagged "Enemy" is removed; an empty array just skips the loop.
	  GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
	   
	  if(enemies.Length > 0)
	  {
		foreach(GameObject monster in enemies)
		{
			Destroy(monster);
		}
	  }
	  
	  // Only the first "Player" object found is destroyed.
	  GameObject character = GameObject.FindGameObjectWithTag("Player");
	  
	  if(character)
	  {
		  Destroy(character);
	  }
	  
	  GameObject companion = GameObject.Find("Companion(Clone)");
	  
	  if(companion)
	  {
		  Destroy(companion);
	  }
	  
	  // Damage numbers still floating follow the combat camera, which is hidden in the normal state.
	  foreach(HPAdjustment text in FindObjectsOfType(typeof(HPAdjustment)))
	  {
		  Destroy(text.gameObject);
	  }
	  foreach(DamageAdjustment text in FindObjectsOfType(typeof(DamageAdjustment)))
	  {
		  Destroy(text.gameObject);
	  }
	  
	  // The next combat starts its waves afresh.
	  GameObject.Find("WaveController").GetComponent<WaveController>().restart();
		
	 
	}
}
