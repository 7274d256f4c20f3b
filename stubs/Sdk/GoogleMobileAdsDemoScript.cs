// Stand-in for the AdMob sample component that sits on the "AdMob" object: banner and interstitial
// calls are printed; an interstitial is ready only when the host or a test sets interstitialReady.
using EngineHost;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	/// <summary>Host side.</summary>
	public bool interstitialReady, bannerShown;

	public void RequestBanner()
	{
		bannerShown = true;
		Host.Ad("AdMob banner request");
	}

	public void DestroyBanner()
	{
		bannerShown = false;
		Host.Ad("AdMob banner destroy");
	}

	public bool IsInterstitialReady() { return interstitialReady; }

	public void ShowInterstitial()
	{
		interstitialReady = false;
		Host.Ad("AdMob interstitial show");
	}
}
