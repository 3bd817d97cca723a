/*
 * Button that, on release, sets the Y rotation of named scene objects: 0 for each name in hide,
 * then -180 for each name in show. Its press swaps texture and reports its name to the main
 * camera's ButtonClick.
 */
using UnityEngine;

public class ClickHideShow : MonoBehaviour
{
	public Texture button;
		public Texture buttonPressed;

	public string[] hide;
	public string[] show;

    public bool is_pressed_button_on = true;

    /// <summary>
    /// Only the Y Euler angle changes, while X and Z are kept; each name is looked up twice through
    /// GameObject.Find.
    /// </summary>
    void Hide(string name)
    {
        Vector3 temp = GameObject.Find(name).transform.eulerAngles;
        temp.y = 0;
        GameObject.Find(name).transform.eulerAngles = temp;
    }

        void Show(string name)
    {
        Vector3 temp = GameObject.Find(name).transform.eulerAngles;
        temp.y = -180;
        GameObject.Find(name).transform.eulerAngles = temp;
    }
	
	// Use this for initialization
	void Start () {
	
	}
	
	void mouseDown ()
	{		
        if (is_pressed_button_on)
            transform.renderer.material.SetTexture("_MainTex", buttonPressed);
		
		Camera.mainCamera.SendMessage("ButtonClick", name);
	}
	
	void mouseUp ()
	{
        if(is_pressed_button_on)
            transform.renderer.material.SetTexture("_MainTex", button);

		if (hide != null)
		{
			for(int i=0;i<hide.Length;i++)
				Hide(hide[i]);
		}

		// Show runs after Hide, so a name listed in both arrays ends at -180.
		if (show != null)
		{
			for(int i=0;i<show.Length;i++)
				Show(show[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
