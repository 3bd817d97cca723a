/*
 * On wake, sets up AdMobAndroid and a bottom-centred smart banner, kept across scene loads unless
 * destroyable is set; HideAd forwards its flag.
 */
using UnityEngine;

public class adsUIManagerBottom : MonoBehaviour
{
	public bool destroyable;
	void Awake() 
	{
		if(!destroyable){
			DontDestroyOnLoad(this.gameObject);
		}
		
		AdMobAndroid.init("YOUR_ADMOB_BANNER_UNIT_ID");
		AdMobAndroid.createBanner( AdMobAndroidAd.SmartBanner, AdMobAdPlacement.Bottom_Center );
	}
	
	public void HideAd(bool hide){
		AdMobAndroid.hideBanner(hide);
	}
}
