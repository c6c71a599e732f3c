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
    /// Any building or player touched sets isReached, even if it is not the enemy's current target.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.tag == "MainBuilding") {
            Debug.Log("ther tere");
            EnemyAI enemyAI = transform.parent.GetComponent<EnemyAI>();
            enemyAI.isReached = true;
            transform.parent.animation.Stop("run");
        } else if (other.tag == "Tower") {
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
