using UnityEngine;

/// <summary>
/// Adds nothing; overrides only forward to the base behaviour.
/// </summary>
public class AIEnemyCombat_Spider : AIEnemyCombat {
	
	
	// Use this for initialization
	public override void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();
	}


}
