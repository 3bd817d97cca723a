/*
 * Drives the main menu scene with the same aspect, mute and button handling as
 * LevelSelectController, except that Escape quits the application.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	
	public AudioClip buttonSound;
	
	// Use this for initialization
	void Start () {
		
		Camera.mainCamera.aspect = 3.0f / 2.0f;
		
		if(PlayerPrefs.HasKey("sound") && PlayerPrefs.GetInt("sound") == 0){
			GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on"); 
			gameObject.audio.Stop();
			
		}		
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
			return;
		}
	}
	
	void ButtonClick(string senderName) {
		// The "sound" preference stores 1 for on and 0 for muted; with no key saved yet, a press
		// mutes. Only the audio on this object is started or stopped.
		if(senderName == "SoundBtn"){
			if(PlayerPrefs.HasKey("sound")){			
				if(PlayerPrefs.GetInt("sound") == 0){
					PlayerPrefs.SetInt("sound",1);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute off"); 
					gameObject.audio.Play();
				}else if(PlayerPrefs.GetInt("sound") == 1){
					PlayerPrefs.SetInt("sound",0);
					GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on"); 
					gameObject.audio.Stop();
				}
			}else{
				PlayerPrefs.SetInt("sound",0);
				GameObject.Find("SoundBtn").renderer.material.mainTexture = (Texture)Resources.Load("mute on"); 
				gameObject.audio.Stop();
			}
		}else{ 
			gameObject.audio.PlayOneShot(buttonSound);
		}
	}
}
