using UnityEngine;

public class AIMoveTarget : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes this marker when any collider enters its trigger.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		Debug.Log ("Enter");
		Destroy (this.gameObject);
	}
}
