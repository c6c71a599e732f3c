using UnityEngine;

/// <summary>
/// Counts a gold generator once placement is accepted.
/// </summary>
public class PrepareToBuildGoldGenerator : PrepareToBuild {
	
	public PrepareToBuildGoldGenerator ()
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
		playerInfo.curNumberOfGG++;
	}
}
