/*
 * Button that, on release, restores its texture, may destroy tagged objects, then loads the scene
 * named by levelName; its press reports its name to the main camera's ButtonClick.
 */
using UnityEngine;

public class ClickLoad : MonoBehaviour
{
	public Texture button;
	public Texture buttonPressed;
	public string levelName;
	public bool DestroyAd = false;
    public bool DestroyFullAdd = false;
    public bool is_pressed_button_on = true;

	void Start ()
	{
	}

	void mouseDown ()
	{		
        if (is_pressed_button_on)
            transform.renderer.material.SetTexture("_MainTex",buttonPressed);

		Camera.mainCamera.SendMessage("ButtonClick",name);
	}
	
	void mouseUp ()
    { 
        if(is_pressed_button_on)
					transform.renderer.material.SetTexture("_MainTex",button);
		
		// FindGameObjectWithTag returns one active object per tag, so at most one object per tag
		// is destroyed before the scene loads.
		if (DestroyAd)
		{
            Destroy(GameObject.FindGameObjectWithTag("AdTop"));
            Destroy(GameObject.FindGameObjectWithTag("EventListener"));
		}

        if(DestroyFullAdd)
        {
            Destroy(GameObject.FindGameObjectWithTag("FullAd"));
        }

		Application.LoadLevel(levelName);
	}
	
	void Update ()
	{
	}
}
