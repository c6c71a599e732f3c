/*
 * Drives a character from the keyboard and keeps its control flags in step with layer 0 of its
 * Animator. Arrow keys turn it and set "isMove". The Run state then moves it forward, and each
 * attack or skill state moves it at a fraction of moveSpeed. Repeated F presses inside a growing
 * time window count up combo, and the Idle, Run, Attack1 and Attack2 states read that count to
 * chain the "isAtt" bools. Each attack state spawns one attackCube, whose damage comes from
 * generateDamage. P, U and X are handled even after goDie.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	
	Animator anim;
	
	/// <summary>
	/// Refreshed at the top of every Update, so all the state checks below see this frame's layer 0
	/// state.
	/// </summary>
	AnimatorStateInfo currentState;
	AnimatorTransitionInfo currentTransition;
	
	//hash
	// The hashes must match the full "Layer.State" paths in the controller, or the state checks
	// below never fire.
	static int idleState = Animator.StringToHash("Base Layer.Idle");
	static int moveState = Animator.StringToHash("Base Layer.Run");
	static int att1State = Animator.StringToHash("Base Layer.Attack1");
	static int att2State = Animator.StringToHash("Base Layer.Attack2");
	static int att3State = Animator.StringToHash("Base Layer.Attack3");
	static int skillState = Animator.StringToHash("Base Layer.Skill1");
	
	/// <summary>
	/// These transition hashes use the "Layer.From -&gt; Layer.To" path form, and are compared
	/// against the current layer 0 transition to clear the attack bools while the character returns
	/// to Idle.
	/// </summary>
	static int att1Transition = Animator.StringToHash("Base Layer.Attack1 -> Base Layer.Idle");
	static int att2Transition = Animator.StringToHash("Base Layer.Attack2 -> Base Layer.Idle");
	static int att3Transition = Animator.StringToHash("Base Layer.Attack3 -> Base Layer.Idle");
	static int idleToAtt1 = Animator.StringToHash("Base Layer.Idle -> Base Layer.Attack1");
	
	
	
	public int moveSpeed;
	/// <summary>
	/// The Idle state sets canMove, canAttack and canSkill back to true. The attack and skill
	/// states turn some or all of them off.
	/// </summary>
	public bool canMove, canAttack, canCombo, canSkill;
	
	/// <summary>
	/// currentTime copies Time.time each frame. stopTime is the time of the press that opened the
	/// current combo window.
	/// </summary>
	public float currentTime, stopTime;
	
	/// <summary>
	/// Number of F presses counted in the current window. Run, Attack1 and Attack2 read 1, 2 and 3
	/// to request the next attack.
	/// </summary>
	public int combo;
	
	private float extraTime;
	
	/// <summary>
	/// One-shot latches set in Idle and cleared on the first frame of the matching state, so each
	/// attack spawns exactly one cube.
	/// </summary>
	private bool att1;
	public bool att2;
	public bool att3;
	public bool skill;
	
	public GameObject attackCube, effect;
	
	/// <summary>
	/// Goes false in goDie, which skips the whole movement, combo, state and skill block below
	/// until revive.
	/// </summary>
	public bool canDie = true;
	// Use this for initialization
	void Start () {
		
		anim = GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		currentState = anim.GetCurrentAnimatorStateInfo(0);
		currentTransition = anim.GetAnimatorTransitionInfo(0);
		
		currentTime = Time.time;
		
		if(canDie){
			
			// Releasing any arrow stops the run bool, even if another arrow is still held. A held
			// key sets it again on the next frame if canMove is true.
			if(Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow) || Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow)){
			
				anim.SetBool("isMove", false);
				
			}
			
			if(canMove){
				
				// Diagonal pairs are tested first. Otherwise the single keys run in order and the
				// last one wins, so Up plus Down faces 180.
				if(Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.RightArrow)){
					
					gameObject.transform.eulerAngles = new Vector3(0, 45, 0);
					
						anim.SetBool("isMove", true);
					
					
				}
				else if(Input.GetKey(KeyCode.RightArrow) && Input.GetKey(KeyCode.DownArrow)){
					
					gameObject.transform.eulerAngles = new Vector3(0, 135, 0);
					
						anim.SetBool("isMove", true);
					
					
				}
				else if(Input.GetKey(KeyCode.LeftArrow) && Input.GetKey(KeyCode.DownArrow)){
					
					gameObject.transform.eulerAngles = new Vector3(0, 225, 0);
					
						anim.SetBool("isMove", true);
					
					
				}
				else if(Input.GetKey(KeyCode.UpArrow) && Input.GetKey(KeyCode.LeftArrow)){
					
					gameObject.transform.eulerAngles = new Vector3(0, 315, 0);
					
						anim.SetBool("isMove", true);
					
					
				}
				else{
					
					if(Input.GetKey(KeyCode.UpArrow)){
					
						gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
						
							anim.SetBool("isMove", true);
						
						
					}
					if(Input.GetKey(KeyCode.DownArrow)){
						
						gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
						
							anim.SetBool("isMove", true);
						
						
					}
					if(Input.GetKey(KeyCode.LeftArrow)){
						
						gameObject.transform.eulerAngles = new Vector3(0, 270, 0);
						
							anim.SetBool("isMove", true);
						
						
					}
					if(Input.GetKey(KeyCode.RightArrow)){
						
						gameObject.transform.eulerAngles = new Vector3(0, 90, 0);
						
							anim.SetBool("isMove", true);
						
						
					}
					
				}
			}
			
			if(canAttack){
				
				if(!canCombo){
					
					// The first press opens a 0.5 second window measured from stopTime and counts
					// combo as 1.
					if(Input.GetKeyDown(KeyCode.F)){
						
						stopTime = currentTime;
						canCombo = true;
						combo ++;
						extraTime = 0.5f;
						
					
						
					}
					
				}
				else if(canCombo){
					
					// The window grows by 0.5 per press while stopTime stays fixed. For example,
					// presses at 0, 0.3 and 0.8 give extraTime 1.5 and combo 3. Any moment past
					// stopTime + extraTime resets the combo.
					if(currentTime - stopTime <= extraTime){
						
						if(Input.GetKeyDown(KeyCode.F)){
							
							extraTime += 0.5f;
							combo++;
							
							// A fourth press resets everything and blocks attacking until the Idle
							// state sets canAttack again.
							if(combo > 3){
							
								extraTime = 0;
								combo = 0;
								canCombo = false;
								canAttack = false;
								
							}
							
						}
						
					}
					else{
						
						extraTime = 0;
						combo = 0;
						canCombo = false;
						
						
					}
					
				}
				
			}
			
			
			//state
			
			if(currentState.nameHash == idleState){
				
				canMove = true;
				canAttack = true;
				canSkill = true;
				att1 = true;
				att2 = true;
				att3 = true;
				skill = true;
				
				// Pressing F in Idle requests Attack1 directly, in parallel with the combo counter
				// above.
				if(Input.GetKeyDown(KeyCode.F)){
					
					
					anim.SetBool("isAtt1",true);
					anim.SetBool("isMove", false);
					
				}
				
			}
			
			
			if(currentState.nameHash == moveState){
				
				canAttack = true;
				canSkill = true;
				// Full-speed forward translation happens only in the Run state. Attack states use
				// 0.3 and the skill state 0.6 of moveSpeed.
				gameObject.transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
				
				if(combo == 1){
					
					anim.SetBool("isAtt1", true);
					
				}
				
			}
			
			if(currentState.nameHash == att1State){
				canMove = false;
				
				gameObject.transform.Translate(Vector3.forward * moveSpeed * 0.3f * Time.deltaTime);
				
				if(combo == 2){
					
					anim.SetBool("isAtt2", true);
					
				}
				
				if(att1){
					generateAttackCube();
					att1 = false;
				}
				
			}
			
			if(currentState.nameHash == att2State){
				canMove = false;
				
				gameObject.transform.Translate(Vector3.forward * moveSpeed * 0.3f * Time.deltaTime);
				
				if(combo == 3){
					
					anim.SetBool("isAtt3", true);
					
				}
				
				if(att2){
					generateAttackCube();
					att2 = false;
					
				}
				
			}
			
			if(currentState.nameHash == att3State){
				canMove = false;
				canAttack = true;
				
				// All three attack bools are cleared here, so no further attack is queued after
				// Attack3.
				anim.SetBool("isAtt1", false);
				anim.SetBool("isAtt2", false);
				anim.SetBool("isAtt3", false);
				
				if(att3){
					generateAttackCube();
					att3 = false;
					
				}
				
			}
			
			
			
			if(currentState.nameHash == skillState){
				
				gameObject.transform.Translate(Vector3.forward * moveSpeed * 0.6f * Time.deltaTime);
				
				if(skill){
					
					skill = false;
					
				}
				
				canSkill = false;
				canAttack = false;
				canMove = false;
				
				// isSkill is cleared as soon as the state is entered, so goSkill's request fires
				// once.
				anim.SetBool("isSkill", false);
				
			}
			
			
			
			
			if(currentTransition.nameHash == att1Transition){
				
				anim.SetBool("isAtt1", false);
				
			}
			
			
			if(currentTransition.nameHash == att2Transition){
				
				anim.SetBool("isAtt1", false);
				anim.SetBool("isAtt2", false);
				
			}
			
			if(currentTransition.nameHash == att3Transition){
				
			}
			
			
			
			
			//skill
			
			
			
			if(canSkill){
				
				if(Input.GetKeyDown(KeyCode.G)){
					goSkill();
				}
			}
			
			
		}
		
		
		
		// These keys are checked outside the canDie block, so they work while dead.
		if(Input.GetKeyDown(KeyCode.P)){
			
			goDie();
			
		}
		
		if(Input.GetKeyDown(KeyCode.U)){
			
			revive();
			
		}
		
		
		//attack
		
		if(Input.GetKeyDown(KeyCode.X)){
			
			generateAttackCube();
			
		}
		
		
	}
	
	public void goDie(){
		
		// Sets "isDead" and clears all control flags, including canDie, which stops the input
		// block above.
		anim.SetBool("isDead", true);

		canAttack = false;
		canMove = false;
		canCombo = false;
		canDie = false;

	}
	
	public void revive(){
		
		anim.SetBool("isDead" , false);
		canAttack = true;
		canMove = true;
		canCombo = true;
		canDie = true;
		
	}
	
	public void goSkill(){
		
		anim.SetBool("isSkill", true);
		
	}
	
	/// <summary>
	/// Rolls 1..20, since the int overload excludes the maximum: 1 misses, 19 and 20 crit, anything
	/// else is a normal hit. Damage is base-5 to base+6. With base 70 that is 65..76, or 130..152 on a
	/// crit. The roll also sets damageType as a side effect.
	/// </summary>
	public int generateDamage(int baseDamage){
		
		int randomNum = Random.Range(1, 21);
		
		if(randomNum == 1){
			
			damageType = "miss";
			
			return 0;
			
		}else if(randomNum == 20 || randomNum == 19){
			
			damageType = "crit";
			
			int damage = Random.Range(baseDamage - 5, baseDamage + 7);
			
			return damage * 2;
			
		}else{
			
			damageType = string.Empty;
			int damage = Random.Range(baseDamage - 5, baseDamage + 7);
			
			return damage;
			
		}
		
	}
	/// <summary>
	/// Written by generateDamage and read in generateAttackCube right after the call, so it always
	/// matches the damage just rolled.
	/// </summary>
	private string damageType;
	public void generateAttackCube(){
		
		Vector3 cubePos;
		// The offset is in world axes: 5 units up and 2 units toward negative Z, whatever the
		// facing. The cube still takes the character's rotation.
		cubePos.x = this.transform.position.x;
		cubePos.y = this.transform.position.y + 5;
		cubePos.z = this.transform.position.z - 2;
		
		GameObject cube = Instantiate(attackCube, cubePos, this.transform.rotation) as GameObject;
		
		AttackCubeAdjustment adjustment = cube.GetComponent<AttackCubeAdjustment>();
		
		adjustment.damage = generateDamage(70);
		adjustment.damageType = damageType;
		
		// effect must carry a ParticleSystem. It is replayed on every cube spawn.
		effect.particleSystem.Play();
		
	}
}
