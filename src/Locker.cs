/*
 * Lock overlay on a UI button. At Start it disables the parent Button unless remove-ads was bought
 * or the preference keyed by lockID equals "None". In either of those cases it re-enables the
 * button, shows the video icon when hasVideo is set, and destroys itself. The dialog methods turn
 * off scrolling while the unlock popup is open.
 */
using UnityEngine;

public class Locker : MonoBehaviour {

	public GameObject unlockPopUp;
	public GameObject scroller;
	public LockID lockID;

	public bool hasVideo;
	public GameObject videoIcon;

	void Awake()
	{
	}

	// Use this for initialization
	void Start () {

		if(ProjectManager.isRemoveAdsPurchased()){
			Unlock();
			}else{
			
			Lock();
			Check();
			}
		}

	void Check()
	{
		if(PlayerPrefs.GetString(lockID.ToString())==LockID.None.ToString())
		{
			Unlock();
		}
	}
	
	void Lock()
	{
		gameObject.transform.parent.GetComponent <UnityEngine.UI.Button>().enabled = false;
	}

	void Unlock()
	{

		gameObject.transform.parent.GetComponent <UnityEngine.UI.Button>().enabled = true;
		if (hasVideo) {
			videoIcon.SetActive (true);
			
		}

		Destroy(gameObject);
	}
	
	public void UnlockDialogueBox()
	{
		unlockPopUp.SetActive(true);
		scroller.GetComponent <UnityEngine.UI.ScrollRect>().enabled = false;
	}
	
	public void CloseUnlockDialogueBox()
	{
		unlockPopUp.SetActive(false);
		scroller.GetComponent <UnityEngine.UI.ScrollRect>().enabled = true;
	}
}
