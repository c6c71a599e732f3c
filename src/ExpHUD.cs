/*
 * Draws an experience panel from three boxes on the same rectangle: a background showing maxExp as
 * text, the exp style, then an outline. Each box is drawn in that order so it paints over the one
 * before.
 */
using UnityEngine;

public class ExpHUD : MonoBehaviour {
    public float maxExp;
    public float curExp;
    public GUIStyle backGroundStyle;
    public GUIStyle outlineStyle;
    public GUIStyle expStyle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
        showExpBar();
        showExp();
        showExpBarOutline();
    }

    private void showExpBar() {
        Rect rect = new Rect(130, 100, 200, 20);
        // Joining "" and maxExp turns the number into the label text.
        GUI.Box(rect, "" + maxExp, backGroundStyle);
    }

    private void showExpBarOutline() {
        Rect rect = new Rect(130, 100, 200, 20);
        GUI.Box(rect, string.Empty, outlineStyle);
    }

    private void showExp() {
        Rect rect = new Rect(130, 100, 200, 20);
        GUI.Box(rect, string.Empty, expStyle);
    }
}
