/*
 * Button that, on release, moves the object named Main Camera to targetPos; its press swaps
 * texture and reports its name to the main camera.
 */
using UnityEngine;

public class ClickMoveCam : MonoBehaviour
{
	public Texture button;
	public Texture buttonPressed;
	
	public Vector3 targetPos;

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
		
		// The position is set in one step, so the camera jumps without easing.
		GameObject.Find("Main Camera").transform.position = targetPos;
	}

	void Update ()
	{
	}
}
