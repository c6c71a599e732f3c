/*
 * Draws two bottom-left boxes on every GUI pass: live wave figures read from the WaveController
 * and a fixed controls guide. The targets are fixed at 30 enemies and 1 boss, and the label always
 * reads Wave 1.
 */
using UnityEngine;

public class CombatInfo : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
		showInfo();
		showIntro();
	}
	
	private void showInfo()
	{
	  // Found by name on every GUI call, so the object must exist whenever this draws.
	  WaveController wc = GameObject.Find("WaveController").GetComponent<WaveController>();
	  
	  GUI.Box(new Rect(20,Screen.height - 120, 180, 100), string.Empty);
	  GUI.Label(new Rect(30,Screen.height- 110,250,20),"Wave 1");
	  GUI.Label(new Rect(30,Screen.height- 90,250,20),"Enemy killed: " + wc.enemyKilled + "/30");
	  GUI.Label(new Rect(30,Screen.height- 70,250,20),"Boss killed: " + wc.curBoss + "/1");
	  GUI.Label(new Rect(30,Screen.height- 50,250,20),"current enemy in map: " + wc.wave1_No);
	}
	
	private void showIntro()
	{
	  GUI.Box(new Rect(210,Screen.height - 120, 180, 100), string.Empty);
	  GUI.Label(new Rect(220,Screen.height- 110,250,20),"F key to fight");
	  GUI.Label(new Rect(220,Screen.height- 90,250,20),"Combo = F + F + F");
	  GUI.Label(new Rect(220,Screen.height- 70,250,20),"Move by Arrow Key");
	}
	
}
