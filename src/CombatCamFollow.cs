using UnityEngine;

/// <summary>
/// Tracks the "Player" object each frame because it can be destroyed and respawned.
/// </summary>
public class CombatCamFollow : MonoBehaviour {
	
	public GameObject target;
	// Use this for initialization
	void Start () {
		target = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		target = GameObject.FindGameObjectWithTag("Player");
		if(target != null)
		{
		  // The height is fixed at 4; only x and z follow the target.
		  Vector3 cameraHigherPosition = new Vector3(target.transform.position.x, 4, target.transform.position.z);  
		  transform.position = cameraHigherPosition;
		}
	}
}
