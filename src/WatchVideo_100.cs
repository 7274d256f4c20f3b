/*
 * Counts rewarded videos down from 100, kept in PlayerPrefs as VideoCount. At zero it hides this
 * object and sets RemoveAds to 1. forOnce makes the reset to 100 happen only on the first run.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideo_100 : MonoBehaviour
{

	public Text text;
	int count=100;


	void Awake(){
		if(PlayerPrefs.GetInt("forOnce")==0)
		{
			Reset();
			PlayerPrefs.SetInt("forOnce",1);
		}
		count=PlayerPrefs.GetInt("VideoCount");
		// At a count of 0 the label keeps its current text.
		if (PlayerPrefs.GetInt ("VideoCount") != 0) {
			text.text = "" + PlayerPrefs.GetInt ("VideoCount");
		}
	}

	void Reset()
	{
		PlayerPrefs.SetInt ("VideoCount", 100);
	}

	// Update is called once per frame
	void Update ()
	{
		if (PlayerPrefs.GetInt ("VideoCount") == 0) {
			this.gameObject.SetActive (false);
			PlayerPrefs.SetInt ("RemoveAds", 1);
		}
	}

	public void WatchVideoCaller(){
		if(GameObject.Find("WatchVideoHandler") != null){
			Debug.LogError("WatchVideoCaller");
			PlayerPrefs.SetString("ObjectToFind",this.gameObject.name);
			GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");	
		}
	}

	public void VideoWatched()
	{
		// Decrements the count loaded in Awake, so 100 becomes 99, then shows and stores it.
		text.text = "" + --count;
		PlayerPrefs.SetInt ("VideoCount", count);
	}
}
