using UnityEngine;

public class testing : MonoBehaviour {

	public GameObject game;
	public StateController sc;
	// Use this for initialization
	void Start () {
		sc = game.GetComponent<StateController>();
	}
	
	// Update is called once per frame
	void Update () {
		// U flips the mode flag; P forces building-mode objects on without changing isNormal.
		if(Input.GetKeyDown(KeyCode.U)){
			sc.isNormal = !sc.isNormal;
		}
		
		if(Input.GetKeyDown(KeyCode.P)){
			sc.goNormal();
		}
	}
}
