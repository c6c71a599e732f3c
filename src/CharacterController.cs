using UnityEngine;

/// <summary>
/// A left click places a waypoint where the camera ray hits any collider; clicks that hit nothing
/// do nothing.
/// </summary>
public class CharacterController : MonoBehaviour {
	
	public GameObject wayPoint;
	public Camera cam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	  if (Input.GetMouseButtonDown (0))
      {
         RaycastHit hit;
         hit = new RaycastHit();
         Ray ray = cam.ScreenPointToRay (Input.mousePosition);
         if (Physics.Raycast (ray, out hit))
         {
			Instantiate(wayPoint,hit.point,Quaternion.identity);
			
         }
       }   
	}
}
