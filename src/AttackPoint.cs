/*
 * Has no behaviour, since Start and Update are both empty.
 */
using UnityEngine;

public class AttackPoint : MonoBehaviour {

	void Start () {
		
	}
	
	
	void Update () {
		
	}
}
