using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos through Unity Ads, on the persistent "WatchVideoHandler" object beside
/// InitializeVungle. Whoever asks stores its name under "ObjectToFind" and sends ShowRewardedAd.
/// </summary>
public class WatchVieo : MonoBehaviour {

	public static WatchVieo _instance;
	public GameObject[] panels; //0 index = no ads available ; 1 index = no internet

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// With no Unity Ads video, a ready Vungle video plays through ShowVungle on this object. With
	/// neither, the no-internet panel opens when the internet is unreachable and the
	/// no-ads panel otherwise.
	/// </summary>
	public void ShowRewardedAd()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
		} else if (Vungle.isAdvertAvailable ()) {
			GetComponent<ShowVungle> ().ShowRewarded ();
		} else {
			NoVideoAvailable.videoNotAvailable = true;
			if (Application.internetReachability == NetworkReachability.NotReachable) {
				panels [1].SetActive (true);
			} else {
				panels [0].SetActive (true);
			}
		}
	}

	/// <summary>
	/// A finished video is rewarded as a completed rewarded Vungle ad is, by InitializeVungle on this
	/// object.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished) {
			InitializeVungle.rewardedAd = true;
			SendMessage ("onAdFinishedEvent", new AdFinishedEventArgs { IsCompletedView = true });
		}
	}

	public void CloseNoAdsAvailablePanel()
	{
		panels [0].SetActive (false);
	}

	public void CloseNoInternetAvaiable()
	{
		panels [1].SetActive (false);
	}
}
