/*
 * Start and Update are empty, so the component does nothing.
 */
using UnityEngine;

public class GameProgressGUI : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
