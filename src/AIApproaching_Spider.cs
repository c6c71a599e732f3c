/*
 * Moves a spider toward either the player or a waypoint, depending on which flag is set. Within 3
 * units of the player it stops the run animation and enables AICombat_Spider with the same player.
 * It then starts that component's attack loop and disables itself. The waypoint branch only moves
 * and animates and never changes state by itself.
 */
using UnityEngine;

public class AIApproaching_Spider : MonoBehaviour {

	public bool isApproachPlayer;
	public GameObject player; 
	public float moveSpeed; 

	public bool isApproachWayPoint;
	public GameObject wayPoint;

	private float reach = 3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(isApproachPlayer) {
			Debug.Log("approaching player");
			animation.Play("run");
			// Keeping the spider's own height makes it face the player without tilting.
			// MoveTowards still uses the player's real position, including height.
			Vector3 lookAtVector = new Vector3(player.transform.position.x,this.transform.position.y,player.transform.position.z);
			gameObject.transform.LookAt(lookAtVector);
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, moveSpeed*Time.deltaTime);
			
			float distance = Vector3.Distance(player.transform.position, transform.position);
			if(distance <= reach) {
				Debug.Log("Approached");
				animation.Stop("run");
				isApproachPlayer = false;
				AICombat_Spider script = GetComponent<AICombat_Spider>();
				script.enabled = true;
				// The player is assigned before fight(), so the first repeating attack, due one
				// second later, has a target.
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
	}
}
