/*
 * Starts an enemy along its waypoint route by enabling AIEnemyApproach toward the waypoint at
 * curWayPoint. goNext either sends it to that waypoint or, once the index is past the last one,
 * switches it to approaching headquarters. Update only acts when EnemyHPGUI's isAttackBack is
 * false, at least one waypoint exists and the index is still 0.
 */
using UnityEngine;

public class AIEnemySearching : MonoBehaviour {

	public GameObject[] wayPoints;
	public int curWayPoint;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
		EnemyHPGUI script=GetComponent<EnemyHPGUI>();
		bool isBack=script.isAttackBack;
		if(!isBack && wayPoints.Length > 0 && curWayPoint==0) {
			curWayPoint=0;
			Debug.Log(wayPoints[curWayPoint]);
			AIEnemyApproach newScript = GetComponent<AIEnemyApproach>();
			newScript.enabled = true;
			newScript.isApproachWayPoint = true;
			newScript.isApproachPlayer = false;
			newScript.wayPoint = wayPoints[curWayPoint];
			this.enabled = false;
		}
		

	}

	/// <summary>
	/// goNext reads curWayPoint as it stands and does not advance it. With 3 waypoints, an index of
	/// 3 selects the headquarters branch.
	/// </summary>
	public void goNext() {
		AIEnemyApproach newScript = GetComponent<AIEnemyApproach>();
		if(curWayPoint <  wayPoints.Length) {
			newScript.enabled = true;
			newScript.isApproachWayPoint = true;
			newScript.isApproachPlayer = false;
			newScript.wayPoint = wayPoints[curWayPoint];
			this.enabled = false;
		} else {
			// In this branch the approach component's enabled state is left as it was and only its
			// flags change.
			newScript.isApproachWayPoint = false;
			newScript.isApproachPlayer = false;
			newScript.isApproachHeadQuater =true;
			this.enabled = false;
		}

	}

	public void searchPlayer() {

	}

	public void searchWayPoint() {

	}
}
