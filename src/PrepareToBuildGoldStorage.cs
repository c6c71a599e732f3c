using UnityEngine;

/// <summary>
/// Counts gold storage once placement is accepted.
/// </summary>
public class PrepareToBuildGoldStorage : PrepareToBuild {
	
	public PrepareToBuildGoldStorage ()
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
		playerInfo.curNumberOfGS++;
	}
}
