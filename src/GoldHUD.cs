/*
 * Shows gold as a filled bar with a "cur/max" label at the top right. Beside it is a button that
 * opens the market's tab 4 unless gold is full. Update copies both values from PlayerInformation,
 * and OnGUI draws from those copies.
 */
using UnityEngine;

public class GoldHUD : MonoBehaviour {
    public float curGold;
    public float maxGold;

    public GUIStyle goldCover;
    public GUIStyle goldBar;
    public GUIStyle goldLabel;
    public GUIStyle goldIcon;
    public GUIStyle addGoldIcon;
    public GUIStyle unableAddGoldICon;

    private PlayerInformation playerInfo;

	// Use this for initialization
	void Start () {
        playerInfo = GameObject.Find("GameContent").
            GetComponent<PlayerInformation>();
	}
	
	// Update is called once per frame
	void Update () {
        getGoldInfo();
    }

    void OnGUI() {
        showGoldBar();
        showAddGoldIcon();
        showGoldIcon();
    }

    void showGoldBar() {
        GUI.Box(
            new Rect(Screen.width-230, 20, 160, 40),
            string.Empty,
            goldCover
        );
        // The fill is 156 * rate wide: 40 of 200 gold gives 0.2, about 31 pixels.
        GUI.Box(
            new Rect(Screen.width-228, 22, 156*getGoldRate(curGold, maxGold), 36),
            string.Empty,
            goldBar
        );
        GUI.Label(
            new Rect(Screen.width-228, 22, 156, 36),
            curGold + "/" + maxGold,
            goldLabel
        );
    }

    void showAddGoldIcon() {
        // At exactly max gold the button is replaced by an unclickable box.
        if (curGold == maxGold) {
            GUI.Box(
                    new Rect(Screen.width-60, 20, 40, 40),
                    string.Empty,
                    unableAddGoldICon
                );
        } else if (GUI.Button(
                    new Rect(Screen.width-60, 20, 40, 40),
                    string.Empty,
                    addGoldIcon
                )
            ) {
                GameObject hud = GameObject.Find("MarketHUD");
                MarketDisplayer md = hud.GetComponent<MarketDisplayer>();

                md.isOpen = true;
                md.toolBarIndex = 4;
            }
    }

    void showGoldIcon() {
         GUI.Box(
            new Rect(Screen.width-280, 20, 40, 40),
            string.Empty,
            goldIcon
        );
    }

    /// <summary>
    /// Clamps to 0.08 through 1 so a sliver shows even near zero: 10 of 200 gives 0.05, raised to
    /// 0.08, about 12.5 pixels.
    /// </summary>
    private float getGoldRate(float cur, float max) {
        float rate = cur/max;

        if (rate <= .08) {
            rate = .08f;
        } else if (rate >= 1) {
            rate = 1;
        }

        return rate;
    }

    private void getGoldInfo() {
        curGold = playerInfo.curGold;
        maxGold = playerInfo.maxGold;
    }
}
