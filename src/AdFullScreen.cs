/*
 * Survives scene loads, requests an interstitial on wake, then shows it once, as soon as it is
 * ready while scene 3, 4, 5 or 6 is loaded.
 */
using UnityEngine;

public class AdFullScreen : MonoBehaviour
{
	private bool shown;
	
	void Awake() {
		DontDestroyOnLoad(this.gameObject);
		AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
	}
	
    void Update () {
		if(Application.loadedLevel == 3 || Application.loadedLevel == 4 || Application.loadedLevel == 5 ||  Application.loadedLevel == 6){
			if (AdMobAndroid.isInterstitalReady() && !shown ) {
				AdMobAndroid.displayInterstital ();
				shown = true;
			}
		}
	}
}
