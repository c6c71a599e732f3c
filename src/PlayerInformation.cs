/*
 * Holds the player's shared economy state as public fields: gold, resource, gems, and current and
 * allowed counts for each building kind. Buildings and HUDs read and change these fields. The
 * mutators only add, subtract or assign, and none clamp against a maximum or zero, so any bounds
 * check is the caller's job.
 */
using UnityEngine;

public class PlayerInformation : MonoBehaviour {
	
	public string playerName;
	
	public int curGold;
	public int maxGold;
	public int maxGoldPrice;
	
	public int curResource;
	public int maxResource;
	public int maxResourcePrice;
	
	public int gem;
	
	public int maxNumberOfGG;
	public int curNumberOfGG;
	
	public int maxNumberOfBR;
	public int curNumberOfBR;
	
	public int maxNumberOfGS;
	public int curNumberOfGS;
	
	public int maxNumberOfTower;
	public int curNumberOfTower;
	
	public bool companion;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void addMaxGold(int value)
	{
		maxGold += value;
	}
	
	public void addCurGold(int value)
	{
		curGold += value;
	}
	
	/// <summary>
	/// Fills gold straight to maxGold, whatever the current amount is.
	/// </summary>
	public void addFullGold()
	{
		curGold = maxGold;
	}
	
	public void subtractCurGold(int value)
	{
		curGold -= value;
	}
	
	public int getGemPaymentForGold()
	{
		float gap = (maxGold - curGold);
		// One gem per full 500 missing, truncated. For example, maxGold 1200 and curGold 100 leave
		// a gap of 1100, which gives 2 gems; any gap under 500 costs 0.
		return (int)(gap/500);
	}
	
	public void addGem(int value)
	{
		gem += value;
	}
	
	public void substractGem(int value)
	{
		gem -= value;
	}
	
	public void addMaxResource(int value)
	{
		maxResource += value;
	}
	
	public void addCurResource(int value)
	{
		curResource += value;
	}
	
	public void addFullResource()
	{
		curResource = maxResource;
	}
	
	public void subtractCurResource(int value)
	{
		curResource -= value;
	}
	
	public int getGemPaymentForResource()
	{
		float gap = (maxResource - curResource);
		// Same rule as for gold: a gap of 499 gives 0 gems and a gap of 1000 gives 2.
		return (int)(gap/500);
	}
}
