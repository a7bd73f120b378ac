// Stand-ins for the ad plugins and the project's wrappers around them: GoogleMobileAdsDemoScript
// (AdMob banner and interstitials), UnityAds and VungleAds (video ads). There is no ad network: no
// ad is ever ready, and showing one prints what would be shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	// Requests load nothing: there is no ad network.
	public void RequestBanner()
	{
	}

	public void requestInterAds()
	{
	}

	public void showInterAds()
	{
		Debug.Log("AdMob: would show an interstitial ad (none loaded)");
	}

	public void showBannerAds()
	{
		Debug.Log("AdMob: would show the banner ad");
	}

	public void hideBannerAds()
	{
	}
}

public class UnityAds : MonoBehaviour
{
	public static UnityAds instance;

	void Awake()
	{
		instance = this;
	}

	public bool adsIsReady()
	{
		return false;
	}

	public void showPopCornVideoAds()
	{
		Debug.Log("UnityAds: would show the popcorn video ad (none ready)");
	}

	public void showPopCornSkippable()
	{
		Debug.Log("UnityAds: would show the skippable popcorn video ad (none ready)");
	}
}

public class VungleAds : MonoBehaviour
{
	public static VungleAds instance;

	void Awake()
	{
		instance = this;
	}

	public void showVungleAds()
	{
		Debug.Log("Vungle: would show a video ad (none ready)");
	}
}
