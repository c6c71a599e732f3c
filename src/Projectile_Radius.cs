/*
 * Aims a tower and fires its projectiles at one target at a time. Update turns to face the current
 * target and fires once nextFireTime has passed. When there is no target, it scans every
 * Enemy-tagged object for one within 17 units, and trigger enter and exit also set and clear the
 * target. Each shot copies damage from the parent's BuildingInformation into the spawned
 * Projectile_Arrow and records this object as its attacker.
 */
using UnityEngine;
using System.Collections;

public class Projectile_Radius : MonoBehaviour {
	
	public GameObject myProjectile;
    public float reloadTime;
    public float turnSpeed;
    public float firePauseTime;
	
	public GameObject myTarget;

    public ArrayList myTargets = new ArrayList();
	
	public int count;
    private float nextFireTime;
    private float nextMoveTime;
	
	private Quaternion desireRotation;
	public float distance;
	
	private bool isSwitch;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Unity objects test false once destroyed, so a killed target counts as missing.
        if (myTarget)
        {
			Debug.DrawLine(gameObject.transform.position, myTarget.transform.position);
			gameObject.transform.LookAt(myTarget.transform.position);
            if (Time.time >= nextFireTime)
            {
				Debug.Log("fire");
                //fire if ready
                fire();
            }
			// Recorded only while a target exists; the field keeps its last value afterwards.
			distance = Vector3.Distance(transform.position, myTarget.transform.position);
			
        }
		
		if(!myTarget)
		{
			isSwitch = true;
		}
		
		if(isSwitch)
		{
			// The loop doesn't stop at the first match, so the last enemy within 17 units in the
			// returned order becomes the target, not the nearest one.
			foreach(GameObject en in GameObject.FindGameObjectsWithTag("Enemy"))
			{
				float d = Vector3.Distance(transform.position, en.transform.position);
				if(d <= 17)
				{
					myTarget = en;
					isSwitch = false;
				}
			}
		}
	}
	
	void calculateRotation(GameObject target)
	{
		desireRotation = Quaternion.LookRotation(target.transform.position);
		Debug.Log(desireRotation);
	}
	
	void OnTriggerEnter(Collider other)
	{
		Debug.Log("some thing in");
		if(other.gameObject.tag == "Enemy")
		{
			// An existing target is kept, and only an empty slot takes the newcomer.
			if(!myTarget)myTarget = other.gameObject;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		Debug.Log("some thing in");
		if(other.gameObject.tag == "Enemy")
		{
			
			// Any Enemy-tagged collider leaving clears the target, and Update rescans on the next
			// frame.
			myTarget = null;

		}
	}
	
	void fire()
	{
			// For example, reloadTime 1.5 at time 10 allows the next shot at 11.5.
			nextFireTime = Time.time + reloadTime;
        	nextMoveTime = Time.time + firePauseTime;


            //fire spawn projectile
            GameObject bullet = Instantiate(myProjectile,
                                            gameObject.transform.position,
                                            gameObject.transform.rotation) as GameObject;
        
		Projectile_Arrow projectile = bullet.GetComponent<Projectile_Arrow>();
			// This object needs a parent with BuildingInformation for the damage lookup.
			BuildingInformation bi = gameObject.transform.parent.GetComponent<BuildingInformation>();
			projectile.damage = bi.damage;
			// Lets the arrow call removeObject on this component when it hits a dead enemy.
			projectile.attacker = gameObject;
	}
	
	public void removeObject(GameObject obj)
	{
		myTargets.Remove(obj);
	}
}
