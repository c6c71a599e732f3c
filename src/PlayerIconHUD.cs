using UnityEngine;

/// <summary>
/// Draws a fixed placeholder player box in the top-left corner.
/// </summary>
public class PlayerIconHUD : MonoBehaviour {

	public PlayerIconHUD()
	{
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		showPlayerIcon();
	}
	
	void showPlayerIcon()
	{
		Rect playerBox = new Rect(20,20,100,100);
		// The label is the literal text "name", not playerName.
		GUI.Box (playerBox, "name");
	}
}
