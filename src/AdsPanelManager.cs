/*
 * Locks an object behind a rewarded video until one is watched, and remembers this per object in
 * PlayerPrefs under the object's name. If RemoveAds is 1 or the video was already watched, Awake
 * removes the video children at once. Otherwise it locks the object: it hides the hand hint,
 * disables Drag_object, Drag_Asf or DragHh on the video button's parent, and reroutes the
 * tk2dButton to WatchVideoCaller. WatchVideoCaller asks WatchVideoHandler for a rewarded ad, and
 * VideoWatched undoes the lock and restores the button's saved routing. The panels show or hide
 * the no-ads and no-internet messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsPanelManager : MonoBehaviour {
	public GameObject handIndicator;
	public GameObject[] panels; //0 index = no ads available ; 1 index = no internet
	/// <summary>
	/// The tk2dButton's original target and message, saved in Awake before the reroute and put back
	/// by VideoWatched. They stay unset if Awake never locked the object.
	/// </summary>
	private GameObject currTargetObject;
	private string currMessageName;
	private BoxCollider2D coll;
	public GameObject videoButton;

	/// <summary>
	/// Set in every Awake, so the most recent instance wins.
	/// </summary>
	public static AdsPanelManager _instance; 
	void Awake(){
		_instance = this;
		// GetInt returns 0 for a missing key, so a fresh install shows the lock.
		if (PlayerPrefs.GetInt ("RemoveAds")==0) {
			if (!hasVideoWatched())
			{
				if(handIndicator!=null){
					handIndicator.GetComponent<SpriteRenderer>().enabled = false;
				}
				
				if(videoButton.GetComponentInParent<Drag_object>()!=null){
					videoButton.transform.parent.GetComponent<Drag_object>().enabled=false;
				}
				
				if(videoButton.GetComponentInParent<Drag_Asf>()!=null){
					videoButton.transform.parent.GetComponent<Drag_Asf>().enabled=false;
				}		
				if(videoButton.GetComponentInParent<DragHh>()!=null){
					videoButton.transform.parent.GetComponent<DragHh>().enabled=false;
				}			
				
				PlayerPrefs.SetString ("ObjectToFind", this.gameObject.name);
				currTargetObject = this.gameObject.GetComponent<tk2dButton>().targetObject;
				currMessageName = this.gameObject.GetComponent<tk2dButton>().messageName;
				this.gameObject.GetComponent<tk2dButton>().targetObject = this.gameObject;
				this.gameObject.GetComponent<tk2dButton>().messageName = "WatchVideoCaller";
				
			}
			else{
				DestroyVideoButton();
			}
		}
		else{
			DestroyVideoButton();
		}

	}

	void ResetPlayerPrefs()
	{
		PlayerPrefs.SetInt (this.gameObject.name, 0);
	}


	public bool hasVideoWatched()
	{
		Debug.Log("hasVideoWatched : "+PlayerPrefs.GetInt (this.gameObject.name));
		if (PlayerPrefs.GetInt (this.gameObject.name) == 1)
			return true;
		else
			return false;
	}

	public void WatchVideoCaller(){
		if(GameObject.Find("WatchVideoHandler") != null){
			PlayerPrefs.SetString("ObjectToFind",this.gameObject.name);
			GameObject.Find("WatchVideoHandler").GetComponent<WatchVieo>().SendMessage("ShowRewardedAd");	
		}
	}

	public void VideoWatched(){
		
		
		// Destroy takes effect at the end of the frame, so videoButton and its parent can still be
		// read below.
		Destroy(videoButton);
		if(this.gameObject.transform.Find("videoiconOT"))
		{
			Debug.Log("Code is Unable to Reach videoIconOT");
			
			Destroy(this.gameObject);
		}

		{
			
			if (handIndicator != null)
			{
				handIndicator.GetComponent<SpriteRenderer>().enabled = true;
			}
			if(videoButton.GetComponentInParent<Drag_Asf>()!=null){	
				videoButton.transform.parent.GetComponent<Drag_Asf>().enabled=true;
			}		
			if(videoButton.GetComponentInParent<DragHh>()!=null){	
				videoButton.transform.parent.GetComponent<DragHh>().enabled=true;
			}	
			
			if(videoButton.GetComponentInParent<Drag_object>()!=null){	
				videoButton.transform.parent.GetComponent<Drag_object>().enabled=true;
			}	
			
			PlayerPrefs.SetInt (this.gameObject.name, 1);	
			if(!currMessageName.Contains("EnableDragableCollider")){
			this.gameObject.GetComponent<tk2dButton>().targetObject = currTargetObject;
			this.gameObject.GetComponent<tk2dButton>().messageName = currMessageName;
			}
			else{
				StartCoroutine(EnableDragableCollider());
			}
			
		}
		DestroyVideoButton();
		
	}
	
	void DestroyVideoButton(){
		// Destroy is deferred, so childCount stays fixed during the loop and no child is skipped.
		// The name match is case-sensitive, so a child named videoiconOT is also removed.
		for (int i = 0; i < this.gameObject.transform.childCount; i++)
		{
			if(this.gameObject.transform.GetChild(i).transform.name.Contains("video"))
			Destroy(this.gameObject.transform.GetChild(i).transform.gameObject);
		}
	}

	IEnumerator EnableDragableCollider(){
		Destroy(this.gameObject.GetComponent<tk2dButton>());
		Destroy(this.gameObject.GetComponent<BoxCollider>());
		// The BoxCollider2D is added only one second after the tk2dButton and the 3D collider are
		// removed.
		yield return new WaitForSeconds(1f);
		this.gameObject.AddComponent<BoxCollider2D>();
		this.gameObject.GetComponent<BoxCollider2D>().size=new Vector2(0.81f,0.83f);
		
	}
	
	public void ShowNoAdsAvailablePanel()
	{
		panels[0].SetActive (true);
	}

	public void CloseNoAdsAvailablePanel()
	{
		panels[0].SetActive (false); 
	}

	public void ShowNoInternetAvaiable()
	{
		panels[1].SetActive (true);
	}

	public void CloseNoInternetAvaiable()
	{
		panels[1].SetActive (false);
	}

}
