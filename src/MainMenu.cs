/*
 * Draws the main menu with Unity's immediate-mode GUI, which rebuilds it on every OnGUI call.
 * Three buttons each load a scene by name, and a fourth switches the global audio volume between 0
 * and 1. Every rectangle is a fraction of the current screen size, so the layout scales with
 * resolution.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

	public GUIContent content = new GUIContent("");
	/// <summary>
	/// Records whether this script set the volume to 0. The toggle reads this flag rather than
	/// AudioListener.volume.
	/// </summary>
	public bool muted = false;
	public GUISkin guiskin1;	
	void OnGUI () {
		
		GUI.skin = guiskin1;
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
		
		if (GUI.Button(new Rect((Screen.width/5), (Screen.height/2), (Screen.width/4), (Screen.height/4)), "", GUI.skin.GetStyle("Play"))){
			Application.LoadLevel("SubMenu");
		}
		
		// The click result is not checked, so this styled button only draws and a click on it
		// loads nothing.
		GUI.Button(new Rect(Screen.width/3.7f, Screen.height/1.7f, Screen.width/7.5f, Screen.height/7.5f), "", GUI.skin.GetStyle("Play1"));
		
		
		if (GUI.Button(new Rect((Screen.width/2.45f), (Screen.height/1.4f),Screen.width/4, Screen.height/4), "", GUI.skin.GetStyle("Credits"))){
			Application.LoadLevel("Credits");
		}
		
		GUI.Button(new Rect(Screen.width/2.2f, Screen.height/1.25f, Screen.width/7.5f, Screen.height/7.5f), "", GUI.skin.GetStyle("Credits1"));
		
		if (GUI.Button(new Rect((Screen.width/1.4f), (Screen.height/2),(Screen.width/4), (Screen.height/4)), "", GUI.skin.GetStyle("Site"))){
			Application.LoadLevel("Site");
		}
		
		GUI.Button(new Rect(Screen.width/1.28f, Screen.height/1.7f, Screen.width/7.5f, Screen.height/7.5f), "", GUI.skin.GetStyle("Site1"));
		
		if (GUI.Button(new Rect(Screen.width/1.16f, Screen.height/1.2f, Screen.width/12, Screen.height/7), "", GUI.skin.GetStyle("SoundOn"))){
			if(muted == false){
			    AudioListener.volume = 0;
			    muted = true;
			}else{
			    AudioListener.volume = 1;
			    muted = false;
			}
		}
	
	}
}
