/*
 * Moves an enemy toward the player, a waypoint or the headquarters building, as chosen by three
 * flags. Reaching the player within 3 units starts AIEnemyCombat's player attack loop. The
 * headquarters branch turns to face the building and at once starts AIEnemyCombat's building loop.
 * approachPlayer switches the enemy to chasing a given player and clears the other two flags.
 */
using UnityEngine;

public class AIEnemyApproach : MonoBehaviour {
	public bool isApproachPlayer;
	public GameObject player; 
	public float moveSpeed; 
	public bool isApproachWayPoint;
	public GameObject wayPoint;
	public bool isApproachHeadQuater;
	public GameObject headQuater;

	public float distance;
	public float buildingDistance;

	private float reach = 3;

	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// The three flags are checked in turn, so more than one branch can run in the same frame
		// unless the others have been cleared.
		if(isApproachPlayer) {
			animation.Play("run");
			Vector3 lookAtVector = new Vector3(player.transform.position.x,this.transform.position.y,player.transform.position.z);
			gameObject.transform.LookAt(lookAtVector);
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, moveSpeed*Time.deltaTime);
			
			float distance = Vector3.Distance(player.transform.position, transform.position);
			if(distance <= reach) {
				animation.Stop("run");
				isApproachPlayer = false;
				AIEnemyCombat script = GetComponent<AIEnemyCombat>();
				script.enabled = true;
				script.player = player;
				script.fight();
				
				this.enabled = false;
			} 
		}
		if(isApproachWayPoint) {
			Vector3 lookAtVector = new Vector3(wayPoint.transform.position.x,this.transform.position.y,wayPoint.transform.position.z);
			gameObject.transform.LookAt(lookAtVector);
			transform.position = Vector3.MoveTowards(transform.position, wayPoint.transform.position, moveSpeed*Time.deltaTime);
			float distance = Vector3.Distance(wayPoint.transform.position, transform.position);
			
			
			animation.Play("run");
			
		}
		if(isApproachHeadQuater) {
			Vector3 lookAtVector = new Vector3(headQuater.transform.position.x,this.transform.position.y,headQuater.transform.position.z);
			gameObject.transform.LookAt(lookAtVector);
			float distance = Vector3.Distance(wayPoint.transform.position, transform.position);
			
			
			animation.Stop("run");

			AIEnemyCombat script = GetComponent<AIEnemyCombat>();
			script.enabled = true;
			// fightBuilding runs before building is assigned, but its first attackBuilding call
			// comes one second later, so the building is set by then.
			script.fightBuilding();
			script.building=headQuater;
			this.enabled=false;

		}
	}

	/// <summary>
	/// Sets the target player and clears the waypoint and headquarters flags, so only the player
	/// branch of Update runs.
	/// </summary>
	public void approachPlayer(GameObject curPlayer) {
		isApproachPlayer = true;
		player = curPlayer;
		isApproachWayPoint = false;
		isApproachHeadQuater = false;
	}
}
