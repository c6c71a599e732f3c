/*
 * On each left click, casts a ray from cam through the mouse position and spawns a wayPoint copy
 * at the hit point. A click that hits no collider spawns nothing.
 */
using UnityEngine;

public class MyController : MonoBehaviour {
	
	public GameObject wayPoint;
	public Camera cam;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0)){
			
			RaycastHit hit;
			hit = new RaycastHit();
			
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			
		
			if(Physics.Raycast(ray, out hit)){
				
				Instantiate( wayPoint, hit.point, Quaternion.identity);
				
			}
			
		}
		
		
		
		
	}
}
