/*
 * Drives the level-select scene: it forces a 3:2 camera aspect, applies a saved mute, sends Escape
 * back to mainMenu and handles the sound button, with a click sound for every other button.
 */
using UnityEngine;

public class LevelSelectController : MonoBehaviour {
	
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
		// Back goes to the main menu, once a press.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("mainMenu");
			return;
		}
	}
	
	void ButtonClick(string senderName) {		
		// A missing "sound" key counts as sound on, so the first press saves 0, shows the mute
		// texture and stops this object's audio; later presses flip between 0 and 1.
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
