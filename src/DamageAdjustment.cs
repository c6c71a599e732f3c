/*
 * Shows a white floating label that tracks currentObject on the CameraCombat view, fades out and
 * then destroys itself. Each Update projects the object's world position to screen space, moves
 * the text there, lowers alpha and applies it as the text's transparency. currentObject must be
 * set by the spawner before the first Update.
 */
using UnityEngine;

public class DamageAdjustment : MonoBehaviour {
    public GameObject currentObject;
    private float scroll = 0.08f;
    private float alpha = 4.0f;
    private float duration = 1.5f;

	// Use this for initialization
    void Start() 
    {
        // Alpha starts at 1 whatever the field held, so with duration 1.5 the fade lasts about 1.5
        // seconds, about 0.011 per frame at 60 fps.
        alpha = 1.0f;
        guiText.material.color = new Color(
            1.0f,
            1.0f,
            1.0f,
            1.0f
        );
    }
	
	// Update is called once per frame
    void Update() {
        if (alpha > 0) {
            Camera cam = GameObject.Find("CameraCombat").camera;
            Vector2 currentPos = cam.WorldToScreenPoint(currentObject.transform.position);

            // With the transform at viewport (0,1), as EnemyHPGUI spawns it, subtracting
            // Screen.height makes the offset count from the screen's bottom, so the text sits 30
            // pixels above the object's screen point.
            guiText.pixelOffset = new Vector2( 
                currentPos.x,
                currentPos.y - Screen.height + 30.0f + scroll * Time.deltaTime
            );

            alpha = alpha - Time.deltaTime / duration;

            transform.position = new Vector3(
                0,
                transform.position.y + scroll * Time.deltaTime,
                0
            );

            guiText.material.color = new Color(
                1.0f, 
                1.0f, 
                1.0f, 
                alpha
            );
        } else {
            // Fully faded, so the label object is removed.
            Destroy(gameObject);
        }
    }
}
