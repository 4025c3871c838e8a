// Plain stand-in for the ad plug-in that ArcadeLevelSelection calls: no ad network is reached; a
// shown interstitial is only a console line.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;
	bool interstitialReady;

	public static AdmobAd Instance()
	{
		if (instance == null)
			instance = new AdmobAd();
		return instance;
	}

	public void LoadInterstitialAd(bool preload)
	{
		interstitialReady = true;
	}

	// Shows the ready interstitial and uses it up; with none ready nothing is shown.
	public void ShowInterstitialAd()
	{
		if (!interstitialReady)
			return;
		interstitialReady = false;
		Debug.Log("Interstitial ad shown");
	}
}
