using UnityEngine;

/// <summary>
/// Draws eight placeholder skill buttons across the bottom of the screen.
/// </summary>
public class SkillListHUD : MonoBehaviour {

	public GameObject[] skills;
	
	// Use this for initialization
	void Start () {
		skills = new GameObject[8];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		showSkills();
	}
	
	void showSkills()
	{
		for(int i = 0; i < 8; i++)
		{
			// Buttons are 80 wide on a 90 step, so the eight span 710 px starting 385 left of
			// centre.
			Rect skillRect = new Rect(Screen.width/2 - 385 +90*i,Screen.height - 100,80,80);
			GUI.Button(skillRect, "skill +"+i);
		}
	}
}
