using UnityEngine;

/// <summary>
/// Counts an archer tower once placement is accepted.
/// </summary>
public class PrepareToBuildArcherTower : PrepareToBuild {
	
	public PrepareToBuildArcherTower ()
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
