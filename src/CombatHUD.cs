/*
 * Shows a bottom-right combat button that toggles a quest dialog. Accept takes the shared
 * StateController out of its normal state, which other scripts read to show combat views; Cancel
 * only closes the dialog.
 */
using UnityEngine;

public class CombatHUD : MonoBehaviour {
	public GUIStyle combatIcon;
	public bool isShowQuest;
	
	private StateController sc;
	private Rect windowRect;
	public GUIStyle scrollStyle;
	public GUIStyle texting;
	public GUIStyle button;
	
	
	
	// Use this for initialization
	void Start () {
		// The rectangle is taken from the screen size once: on 1280 by 720 it sits at (515, 70)
		// and is 390 by 610, and a later resize does not change it.
		windowRect = new Rect(Screen.width/2 - 125, Screen.height/2 - 290, Screen.width/2 - 250,Screen.height/2 + 250);
		sc = GameObject.Find("StateController").GetComponent<StateController>();
	}
	
	// Update is called once per frame
	void Update () {
	  
	}
	
	void OnGUI()
	{
	  showCombatIcon();
	  
	  if(isShowQuest)
	  {
	      showCombatDialog();
	  }
	}
	
	private void showCombatIcon()
	{
	   if(GUI.Button(new Rect(Screen.width - 120,Screen.height - 120,100,100),string.Empty,combatIcon))
	   {
	   	 // A second press hides the dialog again without changing the state.
	   	 isShowQuest = !isShowQuest;
	   } 
	}
	
	private void showCombatDialog()
	{
	  windowRect = GUI.Window(0, windowRect, windowFunction, string.Empty,scrollStyle);
	}
	
	private void windowFunction(int windowID)
    {
      string instruction = "There are a huge a mount of monster heading to our village\nPlease prepare to defense\n\n\n\nWarning: Player Should prepare enough to fight against monster!!!!";
	  GUI.Label(new Rect(40,80,290,400),instruction,texting);
	  
	  if(GUI.Button(new Rect(40,400,120,40),"Accept",button))
	  {
		  // Accept leaves the normal state and closes the dialog.
		  sc.isNormal = false;
		  isShowQuest = false;
	  }
	  if(GUI.Button(new Rect(180,400,120,40),"Cancel",button))
	  {
		  isShowQuest = false;
	  }
    }
	
	
}
