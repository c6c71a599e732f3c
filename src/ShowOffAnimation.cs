/*
 * Once more than delay seconds have passed, rolls Random.Range(1, 10), an integer from 1 to 9. It
 * plays idle1 on a 3 and idle2 on an 8. The timer restarts after every roll, whether or not an
 * animation plays.
 */
using UnityEngine;

public class ShowOffAnimation : MonoBehaviour {
	
	public float currentTime;
	public float stopTime;
	
	public float delay = 5.0f ;
	
	// Use this for initialization
	void Start () {
		stopTime = currentTime;
	}
	
	// Update is called once per frame
	void Update () {
		currentTime = Time.time;
		
		if((currentTime - stopTime) > delay)
		{
			int rand = Random.Range(1, 10);
			if(rand == 3)
			{
				animation.Play("idle1");
				stopTime = currentTime;
			}
			else if(rand == 8)
			{
				animation.Play("idle2");
				stopTime = currentTime;
			}
			else
			{
				stopTime = currentTime;
			}
		}
	}
}
