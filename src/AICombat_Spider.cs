/*
 * Runs a spider's melee loop against the player. fight() schedules attack every 2.5 seconds after
 * a 1 second delay. Each attack rolls damage from the EnemyInformation base and sends it, with its
 * type, to the player's CharacterHpAdjustment. If the player is more than 3 units away after a
 * strike, control returns to AIApproaching_Spider. Keys C and V start a fight or give a 50% chance
 * of being hit, and the loop restarts once hit1 finishes.
 */
using UnityEngine;

public class AICombat_Spider : MonoBehaviour {
	public bool isAttacking;
	public bool isHitted;
	public GameObject player;

	private string damageType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.C)) {
			fight();
		}
		if(Input.GetKey(KeyCode.V)) {
			beingAtt();
		}
		// The loop is cancelled on every frame while isAttacking is false, which is how beingAtt
		// stops the attacks.
		if (!isAttacking) {
			CancelInvoke("attack");
		}
		if(isHitted && !animation.IsPlaying("hit1")) {
			isHitted = false;
			fight();
		}

	}

	public void fight() {
		InvokeRepeating("attack", 1, 2.5f);
		isAttacking = true;
	}

	private void attack() {
		Debug.Log("attt");
		animation.Play("attack1");
		Vector3 lookAtVector = new Vector3(player.transform.position.x,this.transform.position.y,player.transform.position.z);
		gameObject.transform.LookAt(lookAtVector);
		EnemyInformation ei=GetComponent<EnemyInformation>();
		CharacterHpAdjustment pc = player.GetComponent<CharacterHpAdjustment>();

		// Arguments are evaluated left to right, so generateDamage sets damageType before the
		// field is read for the second argument.
		pc.printDamage(generateDamage(ei.damage),damageType);

		float distance = Vector3.Distance(player.transform.position, transform.position);
		// The distance check comes after the damage, so the last strike still lands before the
		// spider switches back to chasing.
		if(distance > 3) {
			AIApproaching_Spider script = GetComponent<AIApproaching_Spider>();
			script.isApproachPlayer = true;
			script.enabled = true;
			this.enabled = false;
			CancelInvoke("attack");
				
		} 
	}

	private void beingAtt() {
		int rand = Random.Range (0, 2);
				
		if (rand == 0) {
			isHitted = true;
			isAttacking =false;
			animation.Play("hit1");
		} 
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the roll is 1 to 20: 1 misses (5%), 19
	/// or 20 crit (10%). With base 40, a normal hit is 35 to 46 and a crit doubles that to 70 to
	/// 92.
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
