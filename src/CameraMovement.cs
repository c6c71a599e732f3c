using UnityEngine;

/// <summary>
/// Arrow keys pan the camera inside diagonal bounds; the scroll wheel moves it between heights 15
/// and 50.
/// </summary>
public class CameraMovement : MonoBehaviour {
	public float movementSpeed = 10.0f;
	public float zoomSpeed = 10.0f;
	private float top = 50.0f;	//Can be zoom in manually, set as global variable for future uses
	private float bottom = 15.0f; //Can be zoom out manually
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    //MovementMethod: Using key as detection method
		if (Input.GetKey(KeyCode.UpArrow))
		{
			cameraMoveUp(movementSpeed);
		}
		if (Input.GetKey(KeyCode.DownArrow)){
			cameraMoveDown(movementSpeed);
		}
		if (Input.GetKey(KeyCode.LeftArrow)){
			cameraMoveLeft(movementSpeed);
		}
		if (Input.GetKey(KeyCode.RightArrow)){
			cameraMoveRight(movementSpeed);
		}
		
		//ZoomMethod: Using mouse scroll-wheel as detection method.  ***Zoom In/Out can't be simultaneously
		if (Input.GetAxis("Mouse ScrollWheel") > 0){
			cameraZoomIn(zoomSpeed);
		}
		if (Input.GetAxis("Mouse ScrollWheel") < 0){
		    cameraZoomOut(zoomSpeed);
		}
	}
	
	private void cameraMoveUp(float value){
		// Moving up adds the same amount to x and z, so x + z is kept at most 400.
		if (transform.position.x <= -transform.position.z + 400)
		{
			if (transform.position.z <= -transform.position.x + 400)
			{
				transform.Translate(value*Time.deltaTime, 0, value*Time.deltaTime);
			}
		}
	}
	
	private void cameraMoveDown(float value){
		// Moving down keeps x + z at least 70.
		if (transform.position.x >= -transform.position.z + 70)
		{
			if (transform.position.z >= -transform.position.x + 70)
			{
				transform.Translate(-value*Time.deltaTime, 0, -value*Time.deltaTime);
			}
		}
	}
	
	private void cameraMoveLeft(float value){
		// Moving left changes z - x, which is kept at most 91.
		if (transform.position.x >= transform.position.z - 91)
		{
			if (transform.position.z <= transform.position.x + 91)
			{
				transform.Translate(-value*Time.deltaTime, 0, value*Time.deltaTime);
			}
		}
	}
	
	private void cameraMoveRight(float value){
		// Moving right keeps x - z at most 166.
		if (transform.position.x <= transform.position.z + 166)
		{
			if (transform.position.z >= transform.position.x - 166)
			{
				transform.Translate(value*Time.deltaTime, 0, -value*Time.deltaTime);
			}
		}
	}
	
    private void cameraZoomIn(float value){
		// Zoom stops once height reaches 15, though one frame's step can end slightly below.
		if (transform.position.y > bottom)
		{
		    transform.Translate(0, -value*Time.deltaTime, 0);
		}
    }
	
	private void cameraZoomOut(float value){
		if (transform.position.y < top)
		{
		    transform.Translate(0, value*Time.deltaTime, 0);
		}
    }
}
