/*
 * Draws the top-left health bar for the Player-tagged object: a background, the fill, then an
 * outline over both. Update looks the player up each frame, and with no player the last values
 * stay shown.
 */
using UnityEngine;

public class HealthBarHUD : MonoBehaviour {
    public float maxHP;
    public float curHP;
    public GUIStyle backGroundStyle;
    public GUIStyle outlineStyle;
    public GUIStyle healthStyle;
    public GameObject player;

    private CharacterInformation ci;

	// Use this for initialization
    void Start() {
		
	}
	
	// Update is called once per frame
    void Update() {

        player = GameObject.FindGameObjectWithTag("Player");
        if (player) {
            ci = player.GetComponent<CharacterInformation>();
            maxHP = ci.maxHp;
            curHP = ci.curHp;
        }
	}

    void OnGUI() {
        showHealthBar();
        showHealth();
        showHealthBarOutline();
    }

    private void showHealthBar() {
        Rect rect = new Rect(25, 24, 230, 27);
        GUI.Box(rect, string.Empty, backGroundStyle);
    }

    private void showHealthBarOutline() {
        Rect rect = new Rect(20, 20, 240, 35);
        GUI.Box(rect, string.Empty, outlineStyle);
    }

    private void showHealth() {
        // Width is 240 * curHP/maxHP: 75 of 100 gives 180 pixels. Unlike the gold bar there is no
        // floor, so 0 HP draws nothing.
        Rect rect = new Rect(20, 20, 240 * (curHP/maxHP), 35);
        GUI.Box(rect, string.Empty, healthStyle);
    }
}
