/*
 * Player projectile that flies forward at 30 units per second until delay seconds have passed,
 * then destroys itself. When it enters an object tagged "Enemy" whose EnemyInformation is not
 * dead, it marks that EnemyAI as hit by the player. It also prints its stored damage and
 * damageType through EnemyHPGUI.
 */
using UnityEngine;

public class AttackCubeAdjustment : MonoBehaviour {
	public float timeStart;
	public float currentTime;
	public int damage;
	public string damageType;
	public GameObject player;
	public float delay = 3; //time delay between now and destroying the cube
	void Start () {
		timeStart=Time.time;
		player = GameObject.FindGameObjectWithTag("Player");
	}

	
	void Update () {
		currentTime = Time.time;
		// With delay 3 and a spawn at time 10, the cube is destroyed on the first frame after time
		// 13.
		if(currentTime-timeStart> delay) {
			Destroy(this.gameObject);
		} else {
		this.gameObject.transform.Translate(Vector3.forward * 30 * Time.deltaTime);
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
	// The cube is not destroyed on a hit, so it can pass through and damage several enemies during
	// its lifetime.
	if(other.tag == "Enemy") {
			Debug.Log ("hittttt");
			EnemyInformation EI = other.GetComponent<EnemyInformation>();
			EnemyHPGUI EH=other.GetComponent<EnemyHPGUI>();
			EnemyAI ea=other.GetComponent<EnemyAI>();
			if(!EI.isDead) {
				ea.isHitByPlayer=true;
				EH.printDamage(damage, damageType);
			}


		}
	}
	

}
