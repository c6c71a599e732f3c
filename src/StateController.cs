using UnityEngine;

/// <summary>
/// Toggles two sets of scene objects between building and combat mode, and in combat runs a
/// five-second countdown before spawning the player.
/// </summary>
public class StateController : MonoBehaviour {

	public GameObject[] buildingStateObjects;
	public GameObject[] combatStateObjects;
	
	//Check for change Mode
	public bool isNormal;
	public bool isMove;
	
	//for showing cant Choose
	public GameObject seleted;
	public bool cantChoose;
	
	float coolDown = 5.0f;
	
	public GameObject player;
	public GameObject companion;
	public GameObject beReady;
	public GameObject counitng;
	
	
	bool startCoolDown;
	bool isSummon;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(isNormal){
			goNormal();
			// The countdown is re-armed for the next combat, and its texts are hidden.
			startCoolDown = false;
			isSummon = false;
			coolDown = 5.0f;
			beReady.guiText.enabled = false;
			counitng.guiText.enabled = false;
			if(seleted != null){
				Selected s = seleted.GetComponent<Selected>();
				if(s.isSelected){
					cantChoose = true;
				}
			}else{
				cantChoose = false;
			}
		}else{
			// Combat objects are re-activated every frame while isNormal is false; startCoolDown
			// is cleared only back in the normal state.
			goCombat();
			startCoolDown = true;
		}
		
		if(startCoolDown){
			
			coolDown -= Time.deltaTime;
			// Between 4 and 3 seconds left no branch matches, so the final else shows "1" early,
			// though the counter text is not yet enabled.
			if(coolDown <= 5.0f && coolDown > 4.0f){
				beReady.guiText.enabled = true;
			}else if(coolDown <= 3.0f && coolDown > 2.0f){
				counitng.guiText.text = "3";
				counitng.guiText.enabled = true;
			}else if(coolDown <= 2.0f && coolDown > 1.0f){
				counitng.guiText.text = "2";
			}else{
				counitng.guiText.text = "1";
			}
			// Clamped at zero so the countdown stays in the final branch; isSummon keeps the
			// player from being spawned again each frame.
			if(coolDown <= 0f){
				coolDown = 0f;
				if(!isSummon){
					beReady.guiText.enabled = false;
					counitng.guiText.enabled = false;
					
					Instantiate(player, new Vector3(190,0,46),Quaternion.identity);
					PlayerInformation pi = GameObject.Find("GameContent").GetComponent<PlayerInformation>();
					if(pi.companion){
						
						Debug.Log("love love");
						Instantiate(companion, new Vector3(193,0,46),Quaternion.identity);
					}
					isSummon = true;
				}
			}
		}
	}
	public void goCombat(){
		foreach (GameObject o in combatStateObjects) {
			o.SetActive(true);
		}
		foreach (GameObject o in buildingStateObjects) {
			o.SetActive(false);
		} 
	}
	
	public void goNormal(){
		foreach (GameObject o in combatStateObjects) {
			o.SetActive(false);
		}
		foreach (GameObject o in buildingStateObjects) {
			o.SetActive(true);
		} 
	}
}
