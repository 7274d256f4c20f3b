using UnityEngine;

public class ShowVungle : MonoBehaviour {

	// Use this for initialization
	void Start () {

		DontDestroyOnLoad (gameObject);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowAd()
	{
		InitializeVungle.simpleAd = true;
		Vungle.playAd(false, string.Empty, 6);
	}

	/// <summary>
	/// Plays Vungle when an ad is ready, otherwise asks WatchVideoHandler for a Unity rewarded ad.
	/// </summary>
	public void ShowRewarded()
    {     
	// Check if Vungle is available
        if (Vungle.isAdvertAvailable()){
            ShowVungleRewardedAd();
        }
        else{
            ShowUnityRewardedAd();
        }

    }
	
	void ShowVungleRewardedAd()
    {
        Vungle.playAd(true, "TestTag", 6);
        // InitializeVungle reads this flag when the ad finishes, so it must be true before then.
        InitializeVungle.rewardedAd = true;
    }
    
    void ShowUnityRewardedAd()
    {
        GameObject.Find("WatchVideoHandler").SendMessage("ShowRewardedAd");
    }
}
