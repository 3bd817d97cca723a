using UnityEngine;

public class AdsController : MonoBehaviour {
	
	private adsUIManagerTop AdTop;
	private adsUIManagerBottom AdBot;
	public bool HideAdTop, HideAdBot;
	/// <summary>
	/// Each scene sets banner visibility through its own inspector flags.
	/// </summary>
	void Start(){
		AdTop = GameObject.FindGameObjectWithTag("AdTop").GetComponent<adsUIManagerTop>();
		AdBot = GameObject.FindGameObjectWithTag("AdBottom").GetComponent<adsUIManagerBottom>();
		
		AdBot.HideAd(HideAdBot); //hide false to show ad, true to hide ad.
		AdTop.HideAd(HideAdTop);
	}
}
