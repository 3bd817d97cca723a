/*
 * Draws the mode-selection screen using the skin in guiskin2, and places every rectangle as a
 * fraction of the screen size. Four styled buttons each load a scene by name when clicked. The
 * buttons with the second set of styles use the same call, but their results are not checked, so
 * they only draw.
 */
using UnityEngine;

public class SubMenu : MonoBehaviour {

	public GUIContent content = new GUIContent("");
	public GUISkin guiskin2;
	void OnGUI () {
		
		GUI.skin = guiskin2;
		
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), "");
		
		if (GUI.Button(new Rect((Screen.width/5), (Screen.height/2), (Screen.width/9), Screen.height/3.5f), "", GUI.skin.GetStyle("Classic"))){
			Application.LoadLevel("TicTacToe");
		}
		
		// For example, on a 1920x1080 screen this rectangle starts near x=362, y=635 and is
		// 320x154 pixels.
		GUI.Button(new Rect(Screen.width/5.3f, Screen.height/1.7f, Screen.width/6, Screen.height/7), "", GUI.skin.GetStyle("Classic2"));
		
		if (GUI.Button(new Rect(Screen.width/2.9f, Screen.height/1.4f, (Screen.width/9), Screen.height/3.5f), "", GUI.skin.GetStyle("SuddenDeath"))){
			Application.LoadLevel("SuddenDeath");
		}
		
		GUI.Button(new Rect((Screen.width/2), Screen.height/1.7f, Screen.width/5, Screen.height/7), "", GUI.skin.GetStyle("SuddenDeath2"));
		
		if (GUI.Button(new Rect((Screen.width/1.9f), (Screen.height/2), (Screen.width/9), Screen.height/3.5f), "", GUI.skin.GetStyle("TheTwin"))){
			Application.LoadLevel("TheTwin");
		}
		
		GUI.Button(new Rect(Screen.width/3, Screen.height/1.25f, Screen.width/6, Screen.height/7), "", GUI.skin.GetStyle("TheTwin2"));
		
		if (GUI.Button(new Rect((Screen.width/1.4f), (Screen.height/1.4f), (Screen.width/9), Screen.height/3.5f), "", GUI.skin.GetStyle("TicTacBoom"))){
			Application.LoadLevel("TicTacBoom");
		}
		
		GUI.Button(new Rect(Screen.width/1.5f, Screen.height/1.25f, Screen.width/5, Screen.height/7), "", GUI.skin.GetStyle("TicTacBoom2"));
		
	}
}
