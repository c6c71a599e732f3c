using UnityEngine;

/// <summary>
/// Trigger on a child of the enemy; touching a target tells the parent EnemyAI it has arrived.
/// </summary>
public class EnemyAIReach : MonoBehaviour {
    
	void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Touching the target it is after sets isReached: the main building only while the enemy chases it,
    /// a tower only when it is the enemy's nearest tower, or a live player; past anything else it walks on.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.tag == "MainBuilding" && transform.parent.GetComponent<EnemyAI>().isChasingHeadQuater) {
            Debug.Log("ther tere");
            EnemyAI enemyAI = transform.parent.GetComponent<EnemyAI>();
            enemyAI.isReached = true;
            transform.parent.animation.Stop("run");
        } else if (other.tag == "Tower" && other.gameObject == transform.parent.GetComponent<EnemyAI>().nearestTower) {
            EnemyAI enemyAI = transform.parent.GetComponent<EnemyAI>();
            enemyAI.isReached = true;
            transform.parent.animation.Stop("run");
        } else if (other.tag == "Player") {
            CharacterInformation ci = other.GetComponent<CharacterInformation>();
            if (!ci.isDead) {
                EnemyAI enemyAI = transform.parent.GetComponent<EnemyAI>();
                enemyAI.isReached = true;
                transform.parent.animation.Stop("run");
            } else {
                // Touching a dead player clears isReached so the enemy keeps moving.
                EnemyAI enemyAI = transform.parent.GetComponent<EnemyAI>();
                enemyAI.isReached = false;
            }
             
        }
    }
}
