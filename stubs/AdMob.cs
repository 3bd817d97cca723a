// Stand-in for the AdMob Android plugin, an ad service that is not in the commit: no ad is
// fetched or drawn. It keeps the banner and interstitial state and reports it on stdout.
using System;
using System.Collections.Generic;

public enum AdMobAndroidAd { SmartBanner }

public enum AdMobAdPlacement { Top_Center, Bottom_Center }

public static class AdMobAndroid
{
	public static readonly List<AdMobAdPlacement> banners = new List<AdMobAdPlacement>();
	public static bool bannerHidden;
	static bool interstitialLoaded;

	public static void init(string id) { }

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		banners.Add(placement);
		Console.WriteLine("banner created: " + type + " " + placement);
	}

	public static void hideBanner(bool hide)
	{
		bannerHidden = hide;
		Console.WriteLine(hide ? "banner hidden" : "banner shown");
	}

	public static void requestInterstital(string unitId) { interstitialLoaded = true; }

	public static bool isInterstitalReady() { return interstitialLoaded; }

	public static void displayInterstital()
	{
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		Console.WriteLine("interstitial shown");
	}
}
