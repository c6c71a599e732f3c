/*
 * Draws two fixed panels near the bottom-left of the screen. One shows building counts read from
 * the PlayerInformation on the GameContent object, and the other shows a static list of hints.
 * Both are rebuilt on every OnGUI pass, so the counts pick up changes made elsewhere without
 * caching.
 */
using UnityEngine;

public class PlayerInfoHUD : MonoBehaviour {

	public Rect rect;
	private PlayerInformation playerInfo;
	public PlayerInfoHUD()
	{
	}

	void OnAwake()
	{
	}
	// Use this for initialization
	void Start () {
		rect = new Rect(0,200,100,100);
		// Looked up once in Start; showInfo depends on this reference on every GUI pass.
		playerInfo = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		showInfo();
		showIntro();
	}
	
	void showInfo()
	{
		Debug.Log(Screen.height);
		// Rects are offset from Screen.height, so the panel stays 120 pixels above the bottom edge
		// at any resolution.
		GUI.Box(new Rect(140, Screen.height - 120, 180, 100),"");
		// Each line reads current/max, for example "Barrack: 2/5".
		GUI.Label(new Rect(150,Screen.height - 110,250,20), "Barrack: "+playerInfo.curNumberOfBR+"/"+playerInfo.maxNumberOfBR);
		GUI.Label(new Rect(150,Screen.height - 90,250,20), "Gold Generator: "+playerInfo.curNumberOfGG+"/"+playerInfo.maxNumberOfGG);
		GUI.Label(new Rect(150,Screen.height - 70,250,20), "Gold Storage: "+playerInfo.curNumberOfGS+"/"+playerInfo.maxNumberOfGS);
		GUI.Label(new Rect(150,Screen.height - 50,250,20), "Tower: "+playerInfo.curNumberOfTower+"/"+playerInfo.maxNumberOfTower);
	}
	
	void showIntro()
	{
		// Sits beside the counts panel, starting at x 330 just past its 180-pixel width.
		GUI.Box(new Rect(330, Screen.height - 120, 250, 100),"");
		GUI.Label(new Rect(340,Screen.height - 110,250,20), "Click market to buy tower");
		GUI.Label(new Rect(340,Screen.height - 90,250,20), "Should buy barrack to have companion");
		GUI.Label(new Rect(340,Screen.height - 70,250,20), "Click combat when you are prepared");
		GUI.Label(new Rect(340,Screen.height - 50,250,20), "Using Arrow Key to move");
	}
}
