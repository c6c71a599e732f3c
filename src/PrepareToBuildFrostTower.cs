using UnityEngine;

/// <summary>
/// Counts a frost tower against the shared tower total once accepted.
/// </summary>
public class PrepareToBuildFrostTower : PrepareToBuild {
	
	public PrepareToBuildFrostTower ()
	{
	}
	
	// Use this for initialization
	public override void Start ()
	{
		base.Start ();
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		base.Update ();
	}
	
	public override void accept ()
	{
		base.accept ();
		playerInfo.curNumberOfTower++;
	}
}
