/*
 * Like adsUIManagerBottom but top-centred and always kept across scene loads; HideAd forwards its
 * flag.
 */
using UnityEngine;

public class adsUIManagerTop : MonoBehaviour
{
	void Awake() 
	{
		DontDestroyOnLoad(this.gameObject);		
		AdMobAndroid.init("YOUR_ADMOB_BANNER_UNIT_ID");
		AdMobAndroid.createBanner( AdMobAndroidAd.SmartBanner, AdMobAdPlacement.Top_Center );
	}
	
	public void HideAd(bool hide){
		AdMobAndroid.hideBanner(hide);
	}
}
