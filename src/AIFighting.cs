/*
 * Runs an ally's attack loop against one enemy. fight() schedules attack every 2.5 seconds after 1
 * second, and each attack deals generateDamage(40) through the enemy's EnemyHPGUI. Update copies
 * the enemy's current HP into HP and watches for death or distance. A dead enemy sends the unit
 * back to AISearching, and a distance of 7 or more hands the same enemy back to AIApproaching.
 */
using UnityEngine;

public class AIFighting : MonoBehaviour {
	public GameObject enemy;
	public int HP = 100;
	public bool isDead;
	public float timeStart;
	private float entryTime;
	private bool actionDone;
	private string damageType;
	private EnemyInformation ei;

	// Use this for initialization
	void Start () {
		entryTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(enemy!=null) {
			ei = enemy.GetComponent<EnemyInformation>();
			HP = (int) ei.curHP;
			if(ei.isDead) {
				// Disabling does not stop InvokeRepeating, so the attack loop is cancelled before
				// leaving this state.
				CancelInvoke("attack");
				AISearching script = GetComponent<AISearching>();
				script.enabled = true;
				this.enabled = false;
				return;
			}
			
			float distance = Vector3.Distance (transform.position, enemy.transform.position);
			
			// Approach stops at 4 units and fighting gives up at 7, so between 4 and 7 units the
			// unit stays in this state.
			if(distance >= 7) {
				CancelInvoke("attack");
				AIApproaching script = GetComponent<AIApproaching>();
				script.enabled = true;
				script.enemy = enemy;
				script.isApproachEnemy = true;
				script.isApproachPlayer = false;
				this.enabled = false;
			}
		}
	}

	public void fight() {
		InvokeRepeating("attack", 1, 2.5f);
	}

	private void attack() {
		animation.Play ("Fight");
		int damage = generateDamage (40);
		EnemyHPGUI ephg = enemy.GetComponent<EnemyHPGUI> ();
		ephg.printDamage (damage,damageType);
	}

	/// <summary>
	/// A roll of 1 misses and 19 or 20 doubles the damage. Called with 40, a normal hit is 35 to 46
	/// and a crit is 70 to 92.
	/// </summary>
	public int generateDamage(int baseDamage) {
		int rand = Random.Range(1,21);
		//miss
		if (rand == 1) {
			damageType="miss";
			return 0;
		} 
		//crit
		else if (rand == 20 || rand == 19) {
			damageType="crit";
			int curDamage=Random.Range(baseDamage-5,baseDamage+7);
			curDamage=curDamage*2;
			return curDamage;
		}
		else {
			damageType=string.Empty;
			int curDamage=Random.Range(baseDamage-5,baseDamage+7);
			return curDamage;
			
		}
	}
}
