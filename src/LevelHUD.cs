/*
 * Draws a level badge, a name panel and an exp bar at the top left from its own public fields.
 * Those fields start at 10, 300, 130 and "Wanderer", and nothing here changes them.
 */
using UnityEngine;

/// <summary>
/// Shows level, player name and the exp bar.
/// </summary>
public class LevelHUD : MonoBehaviour {

    public GUIStyle levelIcon;
    public GUIStyle nameCover;
    public GUIStyle expIcon;
    public GUIStyle expBar;
    public GUIStyle expLabel;

    public int level = 10;
    public float maxExp = 300;
    public float curExp = 130;
    public string playerName = "Wanderer";

	// Use this for initialization
	void Start () {
        // With the defaults this logs 130 / 300, about 0.433.
        Debug.Log(getCurExpPercent(curExp, maxExp));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI() {
        showLevelIcon();
        showPlayerName();
        showExpBar();
    }

    private void showLevelIcon() {
        GUI.Box(
            new Rect(20, 20, 40, 40),
            level + "",
            levelIcon
        );
    }

    private void showPlayerName() {
        GUI.Box(
            new Rect(70, 20, 160, 40),
            playerName,
            nameCover
        );
    }

    private void showExpBar() {
        GUI.Box(
            new Rect(20, 70, 40, 40),
            string.Empty,
            expIcon
        );

        // The nameCover style is reused as the exp bar's frame.
        GUI.Box(
            new Rect(70, 70, 160, 40),
            string.Empty,
            nameCover
        );

        // With the defaults the fill is about 156 * 0.433, roughly 68 pixels.
        GUI.Box (
            new Rect(72, 72, 156 * getCurExpPercent(curExp, maxExp), 36),
            string.Empty,
            expBar
        );
        GUI.Label(
            new Rect(72, 72, 156, 36),
            curExp + "/" + maxExp,
            expLabel
        );
    }

    /// <summary>
    /// Clamped to 0.08 to 1, as the gold and resource bars are.
    /// </summary>
    private float getCurExpPercent(float cur, float max) {
        float rate = cur / max;

        // 20 of 300 gives about 0.067, which is raised to 0.08.
        if (rate <= .08f) {
            rate = .08f;
        } else if (rate >= 1) {
            rate = 1;
        }

        return rate;
    }
}
