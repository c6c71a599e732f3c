/*
 * Runs an enemy's attack loop against either the player or a building. fight() and fightBuilding()
 * each schedule a repeating attack every 2.5 seconds after 1 second. Each attack rolls damage and
 * sends it, with its type, to the target's HP component. If the player moves away during a player
 * attack, control goes back to AIEnemyApproach. resetCombatStatus cancels both loops and clears
 * every target.
 */
using UnityEngine;

public class AIEnemyCombat : MonoBehaviour {
	public bool isAttacking;
	public bool isHitted;
	public GameObject player;

	public bool isAttackPlayer;
	public bool isAttackBuilding;

	public GameObject building;
	private string damageType;

	public virtual void Start () {
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(Input.GetKeyDown(KeyCode.C)) {
			fight();
		}
		if(Input.GetKey(KeyCode.V)) {
			beingAtt();
		}
		// Both attack loops are cancelled each frame while isAttacking is false.
		if (!isAttacking) {
			cancelAllInvoke();
		}
		// After hit1 ends, the enemy resumes attacking the building it was striking, else the player.
		if(isHitted && !animation.IsPlaying("hit1")) {
			isHitted = false;
			if(building) {
				fightBuilding();
			} else {
				fight();
			}
		}
	}

	/// <summary>
	/// Needs building to be set before its first call one second later, because attackBuilding
	/// reads it with no null check.
	/// </summary>
	public void fightBuilding() {
		InvokeRepeating("attackBuilding", 1, 2.5f);
		isAttacking = true;
	}
	
	private void attackBuilding() {
		animation.Play("attack1");
		Vector3 lookAtVector = new Vector3(building.transform.position.x,this.transform.position.y,building.transform.position.z);
		gameObject.transform.LookAt(lookAtVector);
		EnemyInformation ei=GetComponent<EnemyInformation>();
		BuildingHPGUI pc = building.GetComponent<BuildingHPGUI>();
		
		// generateDamage runs first and sets damageType, which is then read as the second
		// argument.
		pc.printDamage(generateDamage(ei.damage),damageType);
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

		pc.printDamage(generateDamage(ei.damage),damageType);

		float distance = Vector3.Distance(player.transform.position, transform.position);
		// If the player is more than 3 units away after a strike, the enemy chases the same player
		// again. For example, a player 5 units away after the hit ends this combat state.
		if(distance > 3) {
			AIEnemyApproach script = GetComponent<AIEnemyApproach>();
			script.enabled = true;
			script.approachPlayer(player);

			// Disabling a MonoBehaviour does not stop InvokeRepeating, so both loops are cancelled
			// explicitly before the component turns itself off.
			cancelAllInvoke();
			this.enabled = false;

		} 
	}

	private void beingAtt() {
		// Random.Range(0, 2) yields 0 or 1, so a V key press has a 50% chance of interrupting the
		// attack loop with hit1.
		int rand = Random.Range (0, 2);
		
		if (rand == 0) {
			isHitted = true;
			isAttacking =false;
			animation.Play("hit1");
		} 
	}

	/// <summary>
	/// The roll is 1 to 20: 1 misses, 19 or 20 crit, and anything else is normal. For base 30, a
	/// normal hit is 25 to 36 and a crit is 50 to 72.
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

	public void cancelAllInvoke() {
		CancelInvoke ("attack");
		CancelInvoke ("attackBuilding");
	}

	/// <summary>
	/// Clearing building as well as player means a later recovery from hit1 goes to fight() instead
	/// of fightBuilding().
	/// </summary>
	public void resetCombatStatus() {
		cancelAllInvoke ();
		isAttacking = false;
		isHitted = false;
		player = null;
		building = null;
	}
}
