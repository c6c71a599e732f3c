/*
 * Draws a mana panel from three boxes: a background inset 5 pixels inside the outline showing
 * maxMana as text, the mana style on the outer rectangle, then the outline over both.
 */
using UnityEngine;

public class ManaBarHUD : MonoBehaviour {
    public float maxMana;
    public float curMana;
    public GUIStyle backGroundStyle;
    public GUIStyle outlineStyle;
    public GUIStyle manaStyle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
        showManaBar();
        showMana();
        showManaBarOutline();
    }

    private void showManaBar() {
        Rect rect = new Rect(135, 64, 210, 27);
        GUI.Box(rect, "" + maxMana, backGroundStyle);
    }

    private void showManaBarOutline() {
        Rect rect = new Rect(130, 60, 220, 35);
        GUI.Box(rect, string.Empty, outlineStyle);
    }

    private void showMana() {
        Rect rect = new Rect(130, 60, 220, 35);
        GUI.Box(rect, string.Empty, manaStyle);
    }
}
