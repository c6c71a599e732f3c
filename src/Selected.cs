/*
 * Selects and deselects one building with the mouse while the StateController reports normal mode.
 * Clicking the building selects it and records it as the controller's current selection. A click
 * that hits some other object deselects it, unless the validateArea of the component matching
 * bi.state returns true. Hovering shows a highlight light only while the building is unselected.
 * select pushes the selection flag into NormalStateBuild or BuildingInProgress according to
 * bi.state.
 */
using UnityEngine;

public class Selected : MonoBehaviour {
	
	public bool isSelected;
	public GameObject light;
	
	public BuildingInformation bi;
	
	private StateController sc;
	
	public Selected()
	{
	
	}
	
	void Awake()
	{
		bi = GetComponent<BuildingInformation>();
		sc = GameObject.Find("StateController").GetComponent<StateController>();
	}
	
	void Start()
	{
	}
	
	void Update()
	{
		if(sc.isNormal)
		{
			if(Input.GetMouseButtonDown(0))
			{
				RaycastHit hit;
    			hit = new RaycastHit();
	            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

    	        if (Physics.Raycast(ray, out hit))
                {
					// A click on this building is left to OnMouseDown; a ray that hits nothing
					// skips deselection entirely.
					if(hit.collider.gameObject != gameObject)
					{
						if(bi.state == "Normal")
						{
							NormalStateBuild normalStateBuild = GetComponent<NormalStateBuild>();
							// A true result keeps the building selected despite the outside click.
							if(!normalStateBuild.validateArea())
							{
								isSelected = false;
								bi.selectModel.SetActive(false);
								normalStateBuild.isSelected = false;
								// seleted is the field name on StateController and is used as it
								// stands; it is cleared only when it holds this building.
								if(sc.seleted == gameObject) sc.seleted = null;
							}
						}
						else if(bi.state == "Building In Progress")
						{
							BuildingInProgress buildingInProgress = GetComponent<BuildingInProgress>();
							if(!buildingInProgress.validateArea())
							{
								isSelected = false;
								bi.selectModel.SetActive(false);
								buildingInProgress.isSelected = false;
								if(sc.seleted == gameObject) sc.seleted = null;
							}
						}
						else
						{
							// Any other state deselects without asking a state component.
							isSelected = false;
							bi.selectModel.SetActive(false);
							if(sc.seleted == gameObject) sc.seleted = null;
						}
					}
				}
			}
		}
	}
	
	void OnMouseDown()
	{
		if(sc.isNormal && !sc.cantChoose)
		{	
			// Clicking the building that is already selected does nothing, so a second click
			// doesn't toggle it off.
			if(sc.seleted != gameObject)
			{
				select();
				sc.seleted = gameObject;
			}
		}
	}
	
	void OnMouseOver()
	{
		if(!enabled) return;
		if(sc.isNormal)
		{
			if(!isSelected)
			{
				light.SetActive(true);
			}
		}
	}
	
	void OnMouseExit()
	{
		if(!enabled) return;
		light.SetActive(false);
	}
	
	public void select()
	{
		// Returns early when disabled; PrepareToBuild.accept enables this component before calling
		// select.
		if(!enabled) return;
		isSelected = true;
		// Turns the hover light off, because OnMouseOver stops lighting a selected building.
		light.SetActive(false);
		bi.selectModel.SetActive(true);
		if(bi.state == "Normal")
		{
			NormalStateBuild normalState = GetComponent<NormalStateBuild>();
			normalState.isSelected = true;
		}
		else if(bi.state == "Building In Progress")
		{
			BuildingInProgress buildingInProgress = GetComponent<BuildingInProgress>();
			buildingInProgress.isSelected = true;
		}
	}
}
