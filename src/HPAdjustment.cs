/*
 * Shows a red floating label that follows currentObject and fades over about 1.5 seconds. It
 * destroys itself when the fade ends or when the target is gone.
 */
using UnityEngine;

public class HPAdjustment : MonoBehaviour {
    public GameObject currentObject;
    private float scroll = 0.08f;
    private float alpha = 4.0f;
    private float duration = 1.5f;

	// Use this for initialization
    void Start() 
    {
        alpha = 1.0f;
        guiText.material.color = new Color(
            255,
            0,
            0,
            1.0f
        );
    }
	
	// Update is called once per frame
    void Update() {
        // Unity's null check is true once the target is destroyed, so the label goes with it.
        if (currentObject == null) {
            Destroy (gameObject);
            return;
        }

        if (alpha > 0) {
            Camera cam = GameObject.Find("CameraCombat").camera;
            Vector2 currentPos = cam.WorldToScreenPoint(currentObject.transform.position);

            // If the transform sits at viewport (0,1), the text lands 50 pixels above the target's
            // screen point.
            guiText.pixelOffset = new Vector2( 
                currentPos.x,
                currentPos.y - Screen.height + 50.0f + scroll * Time.deltaTime
            );

            // From alpha 1 this reaches 0 after duration seconds: 1.5 s, about 90 frames at 60
            // fps.
            alpha = alpha - Time.deltaTime / duration;

            transform.position = new Vector3(
                0,
                transform.position.y + scroll * Time.deltaTime,
                0
            );

            guiText.material.color = new Color(
                255, 
                0, 
                0, 
                alpha
            );
        } else {
            Destroy(gameObject);
        }
    }
}
