/*
 * Shows the player's gem count at the top right and opens the market when the plus button is
 * pressed. Update copies gem from the PlayerInformation on GameContent, and OnGUI draws from that
 * copy. Every rectangle counts from Screen.width, so the panel stays anchored right.
 */
using UnityEngine;

public class GemHUD : MonoBehaviour {
    public int curGem;

    public GUIStyle gemCover;
    public GUIStyle gemLabel;
    public GUIStyle addGemIcon;
    public GUIStyle gemIcon;

    private PlayerInformation playerInfo;

	void Start () {
        // Needs an object named GameContent holding a PlayerInformation when Start runs.
        playerInfo = GameObject.Find("GameContent").
            GetComponent<PlayerInformation>();
	}
	
	void Update () {
        getGemInfo();
    }

    void OnGUI() {
        showGemBar();
        showAddGemIcon();
        showGemIcon();
    }

    void showGemBar() {
        GUI.Box(
                new Rect(Screen.width-230, 70, 160, 40),
                string.Empty,
                gemCover
            );
            GUI.Label(
                new Rect(Screen.width-228, 72, 156, 36),
                curGem + "",
                gemLabel
            );
    }

    void showAddGemIcon() {
        // GUI.Button is true only in the frame it is clicked; that frame opens the market on tab
        // 4, the same tab GoldHUD uses.
        if (GUI.Button(
                    new Rect(Screen.width-60, 70, 40, 40),
                    string.Empty,
                    addGemIcon
                )
            ) {
                GameObject hud = GameObject.Find("MarketHUD");
                MarketDisplayer md = hud.GetComponent<MarketDisplayer>();

                md.isOpen = true;
                md.toolBarIndex = 4;
            }
    }

    void showGemIcon() {
        GUI.Box(
                new Rect(Screen.width-280, 70, 40, 40),
                string.Empty,
                gemIcon
            );
    }

    private void getGemInfo() {
        curGem = playerInfo.gem;
    }
}
