/*
 * Moves an ally unit toward the player or toward a chosen enemy each frame, then hands control to
 * another behaviour on the same object. Reaching within 15 units of the player enables
 * AISearching. Reaching within 4 units of the enemy passes that enemy to AIFighting and starts its
 * attack loop. Each handoff disables this behaviour, so only one of these states runs at a time.
 */
using UnityEngine;

public class AIApproaching : MonoBehaviour {
	public bool isApproachPlayer;
	public GameObject player; 
	
	public bool isApproachEnemy;
	public GameObject enemy;
	
	public float moveSpeed; 
	
	/// <summary>
	/// Distance at which the player counts as reached and the unit goes back to searching.
	/// </summary>
	private float reach = 15;
	
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		player = GameObject.FindGameObjectWithTag("Player");
		if(isApproachPlayer) {
			Debug.Log("Approaching Player");
			gameObject.transform.LookAt(player.transform);
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, moveSpeed*Time.deltaTime);
			animation.Play("Move");
			
			float distance = Vector3.Distance(player.transform.position, transform.position);
			if(distance <= reach) {
				//Found player
				isApproachPlayer = false;
				AISearching script = GetComponent<AISearching>();
				script.enabled = true;
				this.enabled = false;
			} 
		}
		
		if(isApproachEnemy) {
			if(enemy!=null) {
				// The target's x and z are used with the unit's own height, so LookAt turns it
				// only around the vertical axis. Movement here uses a fixed 30 units per second
				// rather than moveSpeed.
				Vector3 lookAtVector = new Vector3(enemy.transform.position.x,this.transform.position.y,enemy.transform.position.z);
				gameObject.transform.LookAt(lookAtVector);
				transform.position = Vector3.MoveTowards(transform.position, enemy.transform.position, 30*Time.deltaTime);
				
				float distance = Vector3.Distance(enemy.transform.position, transform.position);
				if(distance <= 4) {
					isApproachEnemy = false;
					AIFighting script = GetComponent<AIFighting>();
					script.enemy = enemy;
					script.enabled = true;
					script.fight();
					this.enabled = false;
				} 
			} else {
				isApproachEnemy = false;
				isApproachPlayer = true;
			}
		}
	}
}
