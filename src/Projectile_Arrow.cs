/*
 * Moves a projectile straight along its forward axis and destroys it once it has travelled range
 * units. When it touches an Enemy-tagged collider, it either reports damage through EnemyHPGUI or,
 * if the enemy is already dead, tells the firing tower's Projectile_Radius to drop that enemy. It
 * then applies burn or frost effects if those flags are set.
 */
using UnityEngine;

public class Projectile_Arrow : MonoBehaviour {

	public float speed = 10.0f;
	public int damage;
	/// <summary>
	/// Set by Projectile_Radius.fire; a dead-enemy hit requires it to hold a Projectile_Radius.
	/// </summary>
	public GameObject attacker;
	
	public float range = 10.0f;
	private float curDistance;
	
	public bool isBurn;
	public bool isFrost;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
		// Distance is accumulated from speed instead of measured, so speed 10 and range 10 give
		// about one second of flight.
		curDistance += Time.deltaTime * speed;
		if(curDistance >= range)
		{
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Enemy")
		{
			Debug.Log("hittttt");
			// All three components are fetched up front, and the enemy must carry them for the
			// branches below.
			EnemyInformation ei = other.GetComponent<EnemyInformation>();
			EnemyHPGUI enemyHPGUI = other.GetComponent<EnemyHPGUI>();
			EnemyAI enemyAI = other.GetComponent<EnemyAI>();
			if(ei.isDead)
			{
				Projectile_Radius pr = attacker.GetComponent<Projectile_Radius>();
				pr.removeObject(other.gameObject);
			}
			else
			{
				enemyHPGUI.printDamage(damage, "");
			}
			
			if(isBurn)
			{
				EffectControl burnControl = other.GetComponent<EffectControl>();
				burnControl.goBurn();
			}
			
			if(isFrost)
			{
				EffectControl effectControl = other.GetComponent<EffectControl>();
				effectControl.goFrost();
			}
		}
	}
}
