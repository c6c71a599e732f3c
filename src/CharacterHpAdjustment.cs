/*
 * Applies damage to a character and shows it as floating text. printDamage chooses the text from
 * the hit type, lowers curHp through deductHP unless it missed, and spawns a text object whose
 * HPAdjustment is pointed at this character.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterInformation))]
public class CharacterHpAdjustment : MonoBehaviour {
	
	public GameObject guiText;
	
	private Camera cam;
	private CharacterInformation ci;
	// Use this for initialization
	void Start () {
		ci = GetComponent<CharacterInformation>();
		cam = GameObject.Find("CameraCombat").camera;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void deductHP(int hp)
	{
		ci.curHp -= hp;
		
		if(ci.curHp <= 0)
		{
			// HP is clamped at zero; respawn is handled where isDead is watched.
			ci.curHp = 0;
			ci.isDead = true;
		}
	}
	
	public void printDamage(int damage, string type)
	{
		string printText;
		if(type == "miss")
		{
		   printText = "Miss";
		}
		else if(type == "crit")
		{
		   printText = "Crit - " + damage;
		   deductHP(damage);
		}
		else
		{
			printText = "- " + damage;
			deductHP(damage);
		}
		
	   Vector2 pos = cam.WorldToScreenPoint(transform.position);
	   GameObject textObject = Instantiate(guiText, new Vector3(0,1,0), Quaternion.identity) as GameObject;
	   textObject.guiText.text = printText;
	   HPAdjustment hp = textObject.GetComponent<HPAdjustment>();
	   hp.currentObject = gameObject;
	}
	
	
}
