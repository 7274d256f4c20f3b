/*
 * Slides the main banner down and opens an ad dialog, then reverses both steps on close.
 * ShowAdDialogHelper starts the opening coroutine and removes the banner ad at the same time.
 * HideAdDialogHelper shrinks the dialog, moves the banner back up and re-enables the dialog
 * controller's buttons.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdDialogHandler : MonoBehaviour {
	public GameObject mainBanner;
	public GameObject adDialog;
	private void Start () {
		     
	}
	private void DestroyBanner(){
		GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().DestroyBanner ();
	}
	private void ShowBanner(){
		// Shows the promotion banner when GetLink stored "YES" for this flag; any other value
		// requests a banner ad instead.
		if (PlayerPrefs.GetString ("CanShowPromotionBanner") == "YES") {
			mainBanner.SetActive(true);
		} else {
			GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().RequestBanner ();
		}
			
	}
	public IEnumerator ShowAdDialog(){
		iTween.MoveTo(mainBanner, iTween.Hash("y", mainBanner.transform.position.y - 500f,"time", 1));
		yield return new WaitForSeconds (1f);
		adDialog.SetActive (true);
		GameObject.Find ("DialogController").GetComponent<DialogHandler> ().SendMessage ("Enable_Disable_Buttons",false);
	}

	public void ShowAdDialogHelper(){
		StartCoroutine (ShowAdDialog ());
		DestroyBanner ();
	}
	public IEnumerator HideAdDialog(){
		// Shrinks the dialog's first child to zero over 0.5 s, and the matching wait below keeps
		// the dialog visible until the animation ends.
		iTween.ScaleTo(adDialog.transform.GetChild(0).gameObject,iTween.Hash("x",0, "y",0, "time",0.5, "easetype",iTween.EaseType.linear, "delay",0, "looptype",iTween.LoopType.none));
		yield return new WaitForSeconds (0.5f);
		adDialog.SetActive (false);
		GameObject.Find ("DialogController").GetComponent<DialogHandler> ().SendMessage ("Enable_Disable_Buttons",true);
		iTween.MoveTo(mainBanner, iTween.Hash("y", mainBanner.transform.position.y + 500f,"time", 1));
		ShowBanner ();
	}
	public void HideAdDialogHelper(){
		StartCoroutine (HideAdDialog ());
	}
}
