// Stand-in for the ad script of the ad SDK (GoogleMobileAdsDemoScript), placed in the Game scene.
// No ad network is reached: a requested interstitial is loaded at once, and showing it writes to
// the log.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	bool loaded;

	void Start()
	{
		RequestInterstitial();
	}

	public void RequestInterstitial()
	{
		loaded = true;
	}

	// Shows nothing when no ad is loaded.
	public void ShowInterstitial()
	{
		if (loaded) Engine.Write("ad: interstitial");
		loaded = false;
	}
}
