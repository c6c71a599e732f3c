/*
 * Holds a character's stats and runs its death and respawn. While dead, delay counts down from 3,
 * Move plays dying, and a 3, 2, 1 countdown shows on two GUI text objects found by name; past zero
 * they hide and HP, Move and delay are reset.
 */
using UnityEngine;

public class CharacterInformation : MonoBehaviour {
	
	public string name;
	public string job;
	
	public float maxHp;
	public float curHp;
	public float maxMp;
	public float curMp;
	public GameObject revive;
	public GameObject coolDown;
	
	public bool isDead;
	
	private float delay = 3;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	   revive = GameObject.Find("GUIBeReady");
	   coolDown = GameObject.Find("GUICounting");
	    
	   if(curHp <= 0)
	   {
	     isDead = true;
	   } 
	   
	   if(isDead)
	   {
	   	 delay -= Time.deltaTime;
		 Move move = gameObject.GetComponent<Move>();
		 move.goDie();
		 if(revive)
		 {
		     revive.guiText.text = "Respawn In";
			 revive.guiText.enabled = true;
		 }
		 
		 if(coolDown)
		 {
		   coolDown.guiText.enabled = true;
		   if(delay <= 3 && delay > 2)
		   {
			  coolDown.guiText.text = "3";
		   }
		   else if (delay <= 2 && delay > 1)
		   {
			  coolDown.guiText.text = "2";
		   }
		   else if (delay <= 1 && delay > 0)
		   {
			  coolDown.guiText.text = "1";
		   }
		   else
		   {
			  revive.guiText.enabled = false;
			  coolDown.guiText.enabled = false;
			  isDead = false;
			  curHp = maxHp;
			  move.revive();
			  delay = 3;
		   }
		 }
	   }
	}
	
}
