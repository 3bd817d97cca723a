/*
 * Button that, while is_pressed_button_on is set, shows buttonPressed while held and button after
 * release, and sends its own name to the main camera's ButtonClick on press.
 */
using UnityEngine;

public class ClickEmpty : MonoBehaviour
{
	public Texture button;
	public Texture buttonPressed;
    public bool is_pressed_button_on = true;
	
	void Start ()
	{
	}

	void mouseDown ()
	{		
        if (is_pressed_button_on)
            transform.renderer.material.SetTexture("_MainTex", buttonPressed);
		
		Camera.mainCamera.SendMessage("ButtonClick", name);
	}
	
	void mouseUp ()
	{
        if (is_pressed_button_on)
            transform.renderer.material.SetTexture("_MainTex", button);
	}
	
	void Update ()
	{
	}
}
