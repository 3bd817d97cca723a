/*
 * Button that opens URL through Application.OpenURL on release; its press shows the pressed
 * texture when enabled and sends its name to the main camera's ButtonClick.
 */
using UnityEngine;

public class ClickURL : MonoBehaviour
{
	public Texture button;
	public Texture buttonPressed;

	public string URL;

    public bool is_pressed_button_on = true;
	
	// Use this for initialization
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
		
		
		Application.OpenURL(URL); 
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
