/*
 * Marks buildings that overlap this trigger as not placeable: a collider tagged Tower or
 * MyBuilding clears its NormalStateBuild.isValid on entering and sets it again on leaving.
 */
using UnityEngine;

public class CheckSpace : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Tower" || other.tag == "MyBuilding")
		{
			Debug.Log("abc");
			NormalStateBuild nsb = other.GetComponent<NormalStateBuild>();
			nsb.isValid = false;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Tower" || other.tag == "MyBuilding")
		{
			NormalStateBuild nsb = other.GetComponent<NormalStateBuild>();
			nsb.isValid = true;
		}
	}
}
