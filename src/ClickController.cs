/*
 * Turns left-button presses into mouseDown and mouseUp messages sent to the object that a ray from
 * the main camera through the pointer hits first.
 */
using UnityEngine;

public class ClickController : MonoBehaviour {
	
	RaycastHit hit = new RaycastHit();
	Ray ray;
	
	bool is_mouse_down = false;
	GameObject mouseTouched;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		if( Input.GetMouseButtonDown(0) ){

			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					
			if (Physics.Raycast (ray, out hit)){
				try
				{
					mouseTouched = hit.transform.gameObject ;
				}
				catch
				{
				}
				// Nothing is sent when the ray hits nothing, and mouseTouched then stays as it
				// was.
				if(mouseTouched!=null)
				{				
					try
					{
						mouseTouched.SendMessage("mouseDown");
						is_mouse_down = true;
					}
					catch
					{
					}
				}
			}
		}
		
		else if( Input.GetMouseButtonUp(0) ){			
					try
					{
						mouseTouched.SendMessage("mouseUp");
						is_mouse_down = false;
					}
					catch
					{
					}
					// The release goes to the object recorded at press time, wherever the pointer
					// now is, and the reference is then cleared.
					mouseTouched = null;			
		}
	}
}
