/*
 * Drives an enemy that each frame picks a target and walks to it until isReached is set, then
 * attacks it on a cooldown. The player is the target when near, otherwise the nearest live tower,
 * or the main building once no tower stands. Update refreshes player proximity, calls searching to
 * update the tower choice, then hands off to one target method, which calls chaseTarget or
 * attackTarget. isReached is set by the EnemyAIReach trigger and cleared here whenever the target
 * changes. Damage lands through a delayed Invoke of causeDamage, which flags the next attackTarget
 * call to apply one hit.
 */
using System.Collections;
using UnityEngine;

public class EnemyAI : MonoBehaviour {
    public GameObject player;
    public GameObject headQuater;
    public GameObject[] towerList;

    public GameObject nearestTower;
    /// <summary>
    /// Mathf.Infinity marks that no tower is held, so any live tower beats it in searching.
    /// </summary>
    public float nearestDistance = Mathf.Infinity;

    public float moveSpeed = 5.0f;
    public float attackDelay = 1.9f;
    /// <summary>
    /// Seconds between starting the attack animation and the hit landing.
    /// </summary>
    public float causeDamageDelay = 1.1f;

    public bool isHitByPlayer = false;
    public bool isChasingHeadQuater = false;
    public bool isChasing = false;
    public bool isReached = false;
    public bool isAttacking = false;

    public string state;

    private float lastDistance;
    private float curTime = 0.0f;
    /// <summary>
    /// Time.time of the last swing; starting at 0 lets the first swing happen once Time.time passes
    /// attackDelay (1.9 s).
    /// </summary>
    private float attackTime = 0.0f;
    private bool canAttack = false;

    private bool isCauseDamage = false;
    private float causeDamageTime = 0.0f;
    public int availableTowers;
    private string damageType;
    /// <summary>
    /// Makes the isReached reset on losing every tower happen once, not on every later frame.
    /// </summary>
    private bool switchToAnotherPriority = false;
    private CharacterInformation mainCharInfo;
    private EnemyInformation myInfo;

    public virtual void Awake() {
        // Find the base
        headQuater = GameObject.FindGameObjectWithTag("MainBuilding");
        myInfo = GetComponent<EnemyInformation>();

    }

    public virtual void Start () {

    }

    public virtual void Update () {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player) {
            mainCharInfo = player.GetComponent<CharacterInformation>();
            float playerDistance = Vector3.Distance(player.transform.position, transform.position);

            if (!mainCharInfo.isDead) {
                // Engages within 15 units and lets go beyond 25; between, the previous choice
                // holds, so at 20 units an enemy already fighting keeps fighting.
                if (playerDistance <= 15.0f) {
                    isHitByPlayer = true;
                } else if (playerDistance >= 25.0f) {
                    isHitByPlayer = false;
                }
            }
        }
        
        // Read before searching and attacking so the cooldown in attackTarget uses this frame's
        // time.
        curTime = Time.time;
        searching();
        
        // Priority is player first, then main building, then tower.
        if (isHitByPlayer) { 
            targetPlayer();
        } else if (isChasingHeadQuater) {
            targetHeadQuater();
        } else {
            targetTower();
        }
    }

    public virtual void searching() {
        // mainCharInfo is set only when a player exists, so isHitByPlayer must never be true
        // without one. Once the player dies, the enemy walks to its next target before it strikes.
        if (isHitByPlayer && mainCharInfo.isDead) {
            isHitByPlayer = false;
            isReached = false;
        }

        // A tower that falls is removed at once: the enemy chooses again among the live towers
        // and, unless it is fighting the player, walks to its new target before it strikes.
        if (!nearestTower && nearestDistance != Mathf.Infinity) {
            nearestDistance = Mathf.Infinity;
            if (!isHitByPlayer) {
                isReached = false;
            }
        }

        // This local array, not the towerList field, is what the search uses; each Tower-tagged
        // object needs a BuildingInformation.
        GameObject[] towerList = GameObject.FindGameObjectsWithTag("Tower");
        ArrayList towerListAlive = new ArrayList();
        
        foreach(GameObject t in towerList) {
            BuildingInformation bi = t.GetComponent<BuildingInformation>();
            
            if (!bi.isDead) {
                towerListAlive.Add(t);
            }
        }
        
        if (towerListAlive.Count > 0) {
            foreach(GameObject t in towerListAlive) {
                float distance = Vector3.Distance(transform.position, t.transform.position);
                // nearestDistance is reset only when the target falls (above, or in attackTarget),
                // so a standing tower is replaced only by a strictly closer one.
                if (distance < nearestDistance) {
                    nearestDistance = distance;
                    nearestTower = t;
                }
            }
        } else {
            // isChasingHeadQuater is never set back to false in this class, so the main building
            // stays the target after this.
            isChasingHeadQuater = true;
            nearestTower = null;
            nearestDistance = Mathf.Infinity;
            // Resetting isReached only on the first such frame lets an enemy that reaches the main
            // building stay reached and attack.
            if (!switchToAnotherPriority) {
                isReached = false;
                switchToAnotherPriority = true;
            }
        }
    }

    public virtual void targetPlayer() {
        if (!isReached) {
            chaseTarget(player);
        } else {
            attackTarget(player);
        }
    }

    public virtual void targetHeadQuater() {
        if (!isReached) {
            chaseTarget(headQuater);
        } else {
            attackTarget(headQuater);
        }
    }

    public virtual void targetTower() {
        if (!isReached) {
            chaseTarget(nearestTower);
        } else {
            attackTarget(nearestTower);
        }
    }

    public virtual void chaseTarget(GameObject target) {
        animation.Play("run");
        // Y is forced to 0 so LookAt doesn't tilt the enemy and it moves on the ground plane.
        Vector3 targetPos = new Vector3(target.transform.position.x, 0, target.transform.position.z);
        gameObject.transform.LookAt(targetPos);
        // MoveTowards moves at most moveSpeed * deltaTime and never overshoots: 5 * 0.02 gives 0.1
        // units per frame.
        transform.position = Vector3.MoveTowards(transform.position, targetPos, moveSpeed * Time.deltaTime);
    }

    public virtual void attackTarget(GameObject target) {
        if (target.tag == "Tower") {
            // Reads nearestTower rather than target; targetTower passes that same object.
            BuildingInformation nti = nearestTower.GetComponent<BuildingInformation>();
            // A dead tower is dropped so the next searching picks a new one and the enemy walks
            // again.
            if (nti.isDead) {
                nearestTower = null;
                nearestDistance = Mathf.Infinity;
                canAttack = false;
                isReached = false;
                
                return;
            }
        } else if (target.tag == "Player") {
            CharacterInformation ci = target.GetComponent<CharacterInformation>();
            if (ci.isDead) {
                isHitByPlayer = false;
                isChasingHeadQuater = true;
                canAttack = false;
                isReached = false;

                Debug.Log("ddededdede");   
                return;
            }
        }

        // With attackDelay 1.9 and the last swing at 10.0, the next one is allowed once curTime
        // passes 11.9.
        if (curTime - attackTime > attackDelay) {
            canAttack = true;
        }

        if (canAttack) {
            animation.Play("attack1");
            attackTime = curTime;
            // The hit waits for causeDamage; it is applied only when attackTarget runs again after
            // the delay, so it stays pending while the enemy is chasing.
            Invoke("causeDamage", causeDamageDelay);

            canAttack = false;           
        }

        if (isCauseDamage) {
            // generateDamage also sets damageType, which the print calls below read, so it must
            // run first.
            int damage = generateDamage(myInfo.damage);
            
            if (target.tag == "MainBuilding" || target.tag == "Tower") {
                BuildingHPGUI bHPGUI = target.GetComponent<BuildingHPGUI>();
                bHPGUI.printDamage(damage, damageType);
            } else if (target.tag == "Player") {
                CharacterHpAdjustment chAdjustment = target.GetComponent<CharacterHpAdjustment>();
                
                float distance = Vector3.Distance(transform.position, target.transform.position);
                // A player more than 5 units away takes no hit, and the enemy chases again.
                if (distance > 5.0f) {
                    isReached = false;
                } else {
                    chAdjustment.printDamage(damage, damageType);
                }
                
            }
            // Cleared so one Invoke applies at most one hit.
            isCauseDamage = false;
        }
    }

    public void causeDamage() {
        isCauseDamage = true;
    }

    /// <summary>
    /// Range(1, 21) with ints excludes 21, so critValue is 1 to 20: 1 misses (1 in 20), 19 and 20
    /// crit (2 in 20). For baseDamage 10 a normal hit is 5 to 16 and a crit 10 to 32.
    /// </summary>
    public int generateDamage(int baseDamage) {
        int critValue = Random.Range(1, 21);

        if (critValue == 1) {
            damageType = "miss";
            return 0;
        } else if (critValue == 20 || critValue == 19) {
            damageType = "crit";
            int damage = Random.Range(baseDamage - 5, baseDamage + 7);
            return damage * 2;
        }
        
        damageType = string.Empty;
        return Random.Range(baseDamage - 5, baseDamage + 7);
    }
}
