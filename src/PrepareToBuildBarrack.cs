using UnityEngine;

/// <summary>
/// Counts a barrack once placement is accepted.
/// </summary>
public class PrepareToBuildBarrack : PrepareToBuild {
	
	public PrepareToBuildBarrack ()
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
		playerInfo.curNumberOfBR++;
	}
}
