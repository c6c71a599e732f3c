using UnityEngine;

public class WayPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
			// Each enemy entering a waypoint trigger is sent on to the next waypoint index.
			if(other.tag == "Enemy"){
				AIEnemySearching ai = other.GetComponent<AIEnemySearching>();
				ai.enabled = true;
				ai.curWayPoint++;
				ai.goNext();
			}
	}
}
