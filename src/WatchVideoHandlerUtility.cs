/*
 * Locks a scene object behind a rewarded video, keyed by the object's name in PlayerPrefs. Awake
 * disables whichever interaction components are present, hides the hand indicator and records the
 * name in ObjectToFind. DestroyVideoButton turns the same components back on and destroys
 * videoButton. Awake also calls it when the object is already unlocked or RemoveAds is set, and
 * VideoWatched calls it after storing 1 under the name.
 */
using UnityEngine;
using UnityEngine.UI;
public class WatchVideoHandlerUtility : MonoBehaviour {

	/// <summary>
	/// Optional; only its Renderer is hidden and shown, so the object stays active.
	/// </summary>
	public GameObject handIndicator;
	/// <summary>
	/// The only thing destroyed on unlock; this component and its object remain.
	/// </summary>
	public GameObject videoButton;
	void Awake () {
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (!hasVideoWatched ()) {
				// Each component is null-checked, so an object may carry any subset;
				// GetComponentInParent also checks the object itself before its parents.
				if (gameObject.GetComponent<BoxCollider2D>() != null)
					gameObject.GetComponent<BoxCollider2D>().enabled = false;
				if (gameObject.GetComponentInParent<iTween>() != null)
					gameObject.GetComponentInParent<iTween>().enabled = false;
				if (gameObject.GetComponentInParent<iTweenScaleHelper>() != null)
					gameObject.GetComponentInParent<iTweenScaleHelper>().enabled = false;
				if (gameObject.GetComponent<tk2dButton>() != null)
					gameObject.GetComponent<tk2dButton>().enabled = false;
				if (handIndicator != null)
					handIndicator.GetComponent<Renderer>().enabled = false;
				if (gameObject.GetComponent<Button>() != null)
					gameObject.GetComponent<Button>().enabled = false;
				if (gameObject.GetComponent<Drag_object>() != null)
					gameObject.GetComponent<Drag_object>().enabled = false;
				if (gameObject.GetComponent<Drag_Asf>() != null)
					gameObject.GetComponent<Drag_Asf>().enabled = false;
				if (gameObject.GetComponent<DragHh>() != null)
					gameObject.GetComponent<DragHh>().enabled = false;
				// Tells the rewarded-ad handler which object to unlock; the last locked object to
				// run Awake wins.
				PlayerPrefs.SetString ("ObjectToFind", gameObject.name);
	
			} else {
				DestroyVideoButton ();
			}
		} else
						DestroyVideoButton ();

	}
	
	void ResetPlayerPrefs()
	{
		// Writing 0 relocks the object on its next Awake.
		PlayerPrefs.SetInt (gameObject.name, 0);
	}
	
	public bool hasVideoWatched()
	{
		Debug.Log("hasVideoWatched : "+PlayerPrefs.GetInt (gameObject.name));
		// GetInt returns 0 for a missing key, so a never-watched object counts as locked. Two
		// objects with the same name share one flag.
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
		
		// Hides the dialog first; GameObject.Find needs WatchVideoHandler active at this point.
		GameObject.Find ("WatchVideoHandler").transform.Find("WatchVideoOrBuy").gameObject .SetActive (false);
		PlayerPrefs.SetInt (gameObject.name, 1);
		this.DestroyVideoButton ();
	}
	void DestroyVideoButton()
	{
		// Mirrors the list Awake disables; a component added to one list must be added to the
		// other or it stays locked.
		if (GetComponent<BoxCollider2D> () != null)
			GetComponent<BoxCollider2D>().enabled = true;
		if (gameObject.GetComponentInParent<iTween>() != null)
			gameObject.GetComponentInParent<iTween>().enabled = true;
		if (gameObject.GetComponentInParent<iTweenScaleHelper>() != null)
			gameObject.GetComponentInParent<iTweenScaleHelper>().enabled = true;
		if (gameObject.GetComponent<tk2dButton>() != null)
			gameObject.GetComponent<tk2dButton>().enabled = true;
		if (handIndicator != null)
			handIndicator.GetComponent<Renderer>().enabled = true;
		if (gameObject.GetComponent<Button>() != null)
			gameObject.GetComponent<Button>().enabled = true;
		if (gameObject.GetComponent<Drag_object>() != null)
			gameObject.GetComponent<Drag_object>().enabled = true;
		if (gameObject.GetComponent<Drag_Asf>() != null)
			gameObject.GetComponent<Drag_Asf>().enabled = true;
		if (gameObject.GetComponent<DragHh>() != null)
			gameObject.GetComponent<DragHh>().enabled = true;
		Destroy (videoButton);
	}
}
