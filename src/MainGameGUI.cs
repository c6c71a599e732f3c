/*
 * Main menu with three buttons centered and stacked 80 pixels apart. Start loads the GamePlay
 * scene and Quit closes the application. The Instruction button's result is not checked, so
 * clicking it does nothing.
 */
using UnityEngine;

public class MainGameGUI : MonoBehaviour {
    public GUIStyle startGame;
    public GUIStyle instruction;
    public GUIStyle quitGame;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnGUI() {
        showStartGame();
        showInstruction();
        showQuit();
    }

    void showStartGame() {
        if (GUI.Button(
                    new Rect(
                        Screen.width/2-100, Screen.height/2-20, 
                        200, 60),
                    "Start Game",
                    startGame
                )
            ) {
                // Loading by name needs the GamePlay scene to be in the build settings.
                Application.LoadLevel("GamePlay");
            }
    }

    void showInstruction() {
        GUI.Button(
                    new Rect(
                        Screen.width/2-100, Screen.height/2+60, 
                        200, 60),
                    "Instruction",
                    instruction
                );
    }

    void showQuit() {
        if (GUI.Button(
                    new Rect(
                        Screen.width/2-100, Screen.height/2+140, 
                        200, 60),
                    "Quit",
                    quitGame
                )
            ) {
                // Application.Quit has no effect inside the editor.
                Application.Quit();
            }
    }

    
}
