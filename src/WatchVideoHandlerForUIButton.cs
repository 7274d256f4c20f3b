/*
 * Locks the parent UI Button behind a rewarded video. The PlayerPrefs int under this object's name
 * holds the flag: 0 or missing keeps the button disabled, and VideoWatched writes 1, re-enables it
 * and destroys this object. With RemoveAds set, Awake unlocks at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class WatchVideoHandlerForUIButton : MonoBehaviour {

	void Awake () {
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
						if (!hasVideoWatched ()) {
								// Records which locker the rewarded ad belongs to; if several lock
								// in one scene, the last Awake wins.
								PlayerPrefs.SetString ("ObjectToFind", gameObject.name);
								transform.parent.GetComponent<Button>().enabled = false;
				
						} else {
								DestroyVideoButton ();
						}
				} else
						DestroyVideoButton ();
	}

	void ResetPlayerPrefs()
	{
		// Writing 0 makes the next Awake lock the button again.
		PlayerPrefs.SetInt (gameObject.name, 0);
	}

	public bool hasVideoWatched()
	{
		Debug.Log("hasVideoWatched : "+PlayerPrefs.GetInt (gameObject.name));
		if (PlayerPrefs.GetInt (gameObject.name) == 1) {
			return true;
				}
		return false;
	}
	public void WatchVideoCaller()
	{
		if (GameObject.Find ("WatchVideoHandler") != null) {

			PlayerPrefs.SetString ("ObjectToFind", gameObject.name);
			// Delivered by name to WatchVieo's ShowRewardedAd.
			GameObject.Find ("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");
				}
	}
	public void VideoWatched()
	{
		PlayerPrefs.SetInt (gameObject.name, 1);
		DestroyVideoButton ();
	}
	void DestroyVideoButton()
	{
		transform.parent.GetComponent<Button>().enabled = true;
		Destroy (gameObject);
	}
}
