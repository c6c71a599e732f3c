/*
 * Switches an effect holder between three exclusive states, normal, burn and frost. Each switch
 * keeps the three flags and the two effect objects in step.
 */
using UnityEngine;

public class EffectControl : MonoBehaviour {
    public bool isBurn;
    public bool isNormal = true;
    public bool isFrost;
    public GameObject burn;
    public GameObject frost;

	// Use this for initialization
    void Start() {
	
	}
	
	// Update is called once per frame
    void Update() {
        // GetKey is true on every frame the key is held, so goBurn runs again each of those
        // frames.
        if (Input.GetKey(KeyCode.A)) {
            goBurn();
        }
	}

    /// <summary>
    /// Sets only isBurn and shows only the burn object; goFrost mirrors this and goNormal hides
    /// both.
    /// </summary>
    public void goBurn() {
        isNormal = false;
        isBurn = true;
        isFrost = false;

        burn.SetActive(true);
        frost.SetActive(false);
    }

    public void goFrost() {
        isNormal = false;
        isBurn = false;
        isFrost = true;

        frost.SetActive(true);
        burn.SetActive(false);
    }

    public void goNormal() {
        burn.SetActive(false);
        frost.SetActive(false);
        isNormal = true;
        isBurn = false;
        isFrost = false;
    }
}
