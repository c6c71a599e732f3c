/*
 * Spider's idle check. Each frame it finds the player, and if they are alive and under 40 units
 * away it enables AIApproaching_Spider to chase them and disables itself. Otherwise, when
 * waypoints exist, it enables AIEnemyApproach toward the first waypoint. It stays enabled in that
 * case, so it checks the player again on the next frame.
 */
using UnityEngine;

public class AISearching_Spider : MonoBehaviour {
	public GameObject player;
	public GameObject[] wayPoints;
	public int curWayPoint;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		player = GameObject.FindGameObjectWithTag ("Player");
		// When no object carries the Player tag, nothing happens on this frame.
		if (player != null) {
			CharacterInformation ci = player.GetComponent<CharacterInformation>();
			Debug.DrawLine (this.transform.position,player.transform.position);
			float distance = Vector3.Distance (this.transform.position, player.transform.position);
			if(!ci.isDead && distance < 40) {
				Debug.Log("in range");
				AIApproaching_Spider script = GetComponent<AIApproaching_Spider>();
				script.enabled = true;
				script.isApproachPlayer = true;
				script.isApproachWayPoint = false;
				script.player = player;
				this.enabled=false;
			}
			else if(wayPoints.Length > 0) {
				curWayPoint=0;
				Debug.Log(wayPoints[curWayPoint]);
				AIEnemyApproach script = GetComponent<AIEnemyApproach>();
				script.enabled = true;
				script.isApproachWayPoint = true;
				script.isApproachPlayer = false;
				script.wayPoint = wayPoints[curWayPoint];
			}
				


		}



	}

	public void getNextWayPoint() {

	}

}
