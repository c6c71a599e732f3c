/*
 * Holds an enemy's stats and runs its death: once isDead is set, it plays the death animation,
 * disables EnemyAI, fades the mesh over delay seconds and then destroys the object.
 */
using UnityEngine;

public class EnemyInformation : MonoBehaviour {
    public string name;
    public int level;
    public float maxHP;
    public float curHP;
    public int damage;
    
    public float delay = 5.0f;

    public bool isDead;
    private bool isStart;

    public float timeStart;
    public float curTime;
    public float timeLeft;
    
	// Use this for initialization

    void Start() {
		
	}
	
	// Update is called once per frame

    void Update() {
        curTime = Time.time;
        if (isDead) {
            // isStart makes the animation and start time happen only on the first dead frame.
            if (!isStart) {
                animation.Play("death1");
                timeStart = curTime;
                isStart = true;
            }

            EnemyAI ai = GetComponent<EnemyAI>();
            ai.enabled = false;

            // With delay 5, two seconds after death timeLeft is 3 and the mesh alpha is 0.6.
            timeLeft = delay - (curTime - timeStart);

            SkinnedMeshRenderer smr = GetComponentInChildren<SkinnedMeshRenderer>();
            smr.material.color = new Color
            (
                smr.material.color.r,
                smr.material.color.g,
                smr.material.color.b,
                timeLeft/delay
            );

            if (timeLeft <= 0) {
                Destroy(gameObject);
            }
        }
	}
}
