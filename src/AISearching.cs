/*
 * Idle state for an ally. Each frame it looks up the player, and if the player is more than 20
 * units away it switches to AIApproaching to follow them. Otherwise it scans every object tagged
 * "Enemy" and sends AIApproaching toward a living one within 30 units.
 */
using UnityEngine;

public class AISearching : MonoBehaviour {
	public GameObject player;
	public bool isTarget;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		player = GameObject.FindGameObjectWithTag ("Player");
		float distance = Vector3.Distance(gameObject.transform.position, player.gameObject.transform.position);
		if(distance > 20) {
			AIApproaching script = GetComponent<AIApproaching>();
			script.enabled = true;
			script.isApproachPlayer = true;
			script.isApproachEnemy = false;
			this.enabled = false;
		}
		else{
			GameObject[] enemyList=GameObject.FindGameObjectsWithTag("Enemy");
			
			Debug.Log("enemy finding "+enemyList.Length);
			// The loop does not stop at the first match, so when several enemies qualify, the last
			// one in array order becomes the target.
			foreach(GameObject newEnemy in enemyList) {
				float distanceEnemy=Vector3.Distance(newEnemy.transform.position,gameObject.transform.position);
				EnemyInformation newEnemyInformataion=newEnemy.GetComponent<EnemyInformation>();
				
				if(!newEnemyInformataion.isDead && distanceEnemy <= 30) {
					AIApproaching script = GetComponent<AIApproaching>();
					script.enabled = true;
					script.enemy = newEnemy;
					script.isApproachEnemy = true;
					script.isApproachPlayer = false;
					this.enabled = false;
				}	
			}

		}
		// Idle is played on every frame this runs, including the frame in which it hands off.
		animation.Play("Idle");
	}
}
