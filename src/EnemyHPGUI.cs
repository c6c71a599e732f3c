/*
 * Shows an HP bar over an enemy once it is hit, and turns incoming hits into HP loss, kill counts
 * and floating damage text. printDamage is the entry point: it shows the bar, deducts HP unless
 * the hit missed, and spawns a text object whose DamageAdjustment follows this enemy. Update
 * copies HP from EnemyInformation each frame for OnGUI to draw. attackPlayer hands control from
 * the combat component to the approach component when a live player attacks.
 */
using UnityEngine;

public class EnemyHPGUI : MonoBehaviour {
    public GUIStyle hpBar;
    public GUIStyle hpLayer;
    public GameObject guitext;
    public float maxHp;
    public float curHp;
    public bool isShowHP;
    public bool isAttackBack = false;
    /// <summary>
    /// Kills of special enemies raise the WaveController's curBoss instead of enemyKilled.
    /// </summary>
    public bool isSpecial = false;

    private EnemyInformation ei;
    private Camera cam;
	// Use this for initialization
    void Start() {
        ei = GetComponent<EnemyInformation>();
        cam = GameObject.Find("CameraCombat").camera;
        
	}
	
	// Update is called once per frame
    void Update() {
        maxHp = ei.maxHP;
        curHp = ei.curHP;

        if (ei.isDead) {
            isShowHP = false;
        }

	}

    void OnGUI() {    
        if (isShowHP) {
            // The full-width layer is drawn first so the HP bar paints over it.
            showHPLayer();
            showHPBar();
        }
    }

    void showHPBar() {
        Vector3 pos = cam.WorldToScreenPoint(transform.position);
        // Screen points start at the bottom-left, GUI rectangles at the top-left, so y is flipped:
        // height 600 and projected y 400 give GUI y 199.
        pos.y = Screen.height - (pos.y + 1);
        float rate = curHp / maxHp;
        // The bar is 50 * curHp/maxHp wide: 30 of 60 HP gives 25 pixels, left edge 25 pixels left
        // of the enemy's screen point.
        Rect rect = new Rect(
            pos.x - 25,
            pos.y - 12,
            50 * rate,
            5
        );

        GUI.Box(rect, string.Empty, hpBar);
    }

    void showHPLayer() {
        Vector3 pos = cam.WorldToScreenPoint(transform.position);
        pos.y = Screen.height - (pos.y + 1);
        Rect rect = new Rect(
            pos.x - 25,
            pos.y - 12,
            50,
            5
        );

        GUI.Box(rect, string.Empty, hpLayer);
    }

    void showDamage(string damage) {
        Vector3 pos = cam.WorldToScreenPoint(transform.position);
    }

    public void deductHP(int hp) {
        // HP may fall below zero here before being clamped to 0.
        ei.curHP = ei.curHP - hp;
        if (ei.curHP <= 0) {
            ei.curHP = 0;
            // A kill is counted once; a further hit on a dead enemy counts nothing.
            if (ei.isDead) {
                return;
            }
            ei.isDead = true;

            if (!isSpecial) {
                // Needs a scene object named WaveController.
                WaveController waveController = GameObject.Find("WaveController").GetComponent<WaveController>();
                waveController.enemyKilled++;
            } else {
                WaveController waveController = GameObject.Find("WaveController").GetComponent<WaveController>();
                waveController.curBoss++;
            }
        }
    }

    public void printDamage(int damage, string type) {
        isShowHP = true;
        string printString;

        // A miss deducts nothing; every type other than "miss" and "crit" counts as a normal hit.
        if (type == "miss") {
            printString = "Miss";
        } else if (type == "crit") {
            printString = "Crit - " + damage;
            deductHP(damage);
        } else {
            printString = "- " + damage;
            deductHP(damage);
        }

        Vector2 pos = cam.WorldToScreenPoint(transform.position);

        // Spawned at viewport (0,1), which the offset maths in DamageAdjustment relies on.
        GameObject ft = Instantiate(guitext, new Vector3(0, 1, 0), Quaternion.identity) as GameObject;
        ft.guiText.text = printString;
        DamageAdjustment dmgController = ft.GetComponent<DamageAdjustment>();
        dmgController.currentObject = gameObject;
    }

    public void attackPlayer(GameObject attacker) {
        
        if (attacker.tag == "Player") {
            Debug.Log("haha");
            CharacterInformation charInfo = attacker.GetComponent<CharacterInformation>();
            if (!charInfo.isDead) {
                Debug.Log("aattack player");
                // Turns approach on and combat off after resetting it, so the enemy goes after the
                // attacker.
                AIEnemyApproach aiEnemyApproach = GetComponent<AIEnemyApproach>();
                aiEnemyApproach.enabled = true;
                aiEnemyApproach.approachPlayer(attacker);

                AIEnemyCombat combat = GetComponent<AIEnemyCombat>();
                combat.resetCombatStatus();
                combat.enabled = false;
            }
            
        }
        
    }
}
