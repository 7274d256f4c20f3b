/*
 * Runs the main scene's dialogs. At Start it asks the registered ActiveThisInScene to check links,
 * and if RemoveAds is 1 it removes the banner and ad objects. In scene 1, Escape disables the
 * listed buttons and opens the rate-us dialog until it has been used, and the exit dialog after
 * that. CloseDialog reverses this.
 */
using UnityEngine;

public class DialogHandler : MonoBehaviour {
	[SerializeField]
	private GameObject DepthMAsk;
	public GameObject ExitDialog,RateUsDialog,adFreeDialog,ScreenOn;
	void Start () {
		if(ProjectManager.activeInScene!=null)
		ProjectManager.activeInScene.ActivateThisObject(true);

		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript>().DestroyBanner();
			Destroy (GameObject.Find ("ad-free"));
			Destroy(GameObject.Find("Canvas Potrait"));
			Destroy(GameObject.Find("Check Links"));
			// Removes Banner1 to Banner6, because the bound of 7 is exclusive.
			for (int i = 1; i < 7; i++)
			{
				Destroy (GameObject.Find("Banner"+i));
			}
		}
	 }

	void Update(){
		// Ignored while AppController.isDialogue is true or outside scene index 1.
		if(!AppController.isDialogue && Input.GetKeyUp(KeyCode.Escape) && Application.loadedLevel == 1){
			Enable_Disable_Buttons(false);
			if(PlayerPrefs.GetInt("RateUs")==0){
				ShowRateUsDialog();
			}else{
				ShowExitDialog();
			}
		}
	}
	/// <summary>
	/// Shows DepthMAsk, ScreenOn and the buttons again, then hides all three dialogs.
	/// </summary>
	void CloseDialog(){
		if(DepthMAsk!=null)
			DepthMAsk.SetActive(true);
		if(ScreenOn!=null)
			ScreenOn.SetActive(true);
		Enable_Disable_Buttons(true);
		ExitDialog.SetActive(false);
		RateUsDialog.SetActive(false);
		adFreeDialog.SetActive(false);
	}
	void ExitApplication(){
		Application.Quit();
	}
	void ShowExitDialog(){
		// DepthMAsk stays hidden while a dialog is up until CloseDialog shows it again.
		if(DepthMAsk!=null)
			DepthMAsk.SetActive(false);
		ExitDialog.SetActive(true);
		adFreeDialog.SetActive(false);
		RateUsDialog.SetActive(false);
	}
	void ShowRateUsDialog(){
		if(DepthMAsk!=null)
			DepthMAsk.SetActive(false);
		Enable_Disable_Buttons(false);
		ExitDialog.SetActive(false);
		adFreeDialog.SetActive(false);
		RateUsDialog.SetActive(true);
	}
	public void ShowAdFreeDialog(){
		if(DepthMAsk!=null)
			DepthMAsk.SetActive(false);
		Enable_Disable_Buttons(false);
		ExitDialog.SetActive(false);
		RateUsDialog.SetActive(false);
		adFreeDialog.SetActive(true);
	}
	void GoToPlayStore(){
		// RateUs is stored before the store opens, so this runs once, and afterwards Escape shows
		// the exit dialog.
		if(PlayerPrefs.GetInt("RateUs")==0){
			Debug.LogError("Going To PlayStore");
			PlayerPrefs.SetInt("RateUs",1);
			CloseDialog();
			OpenURL();
		}
	}
	void OpenURL(){
		Application.OpenURL(GetLink.myRatingUrl);
	}
	void PlayButton(){
		// Loads scene index 2 directly with Application.LoadLevel.
		Application.LoadLevel(2);
	}

	public GameObject[] ButtonsToDeactivate;
	public void Enable_Disable_Buttons(bool value){
		foreach (GameObject obj in ButtonsToDeactivate) {
			// Each object needs a BoxCollider or a UI Button. With neither, GetComponent returns
			// null and setting enabled throws.
			if(obj.transform.GetComponent<BoxCollider>()!=null){
				obj.transform.GetComponent<BoxCollider>().enabled=value;
			}else{
				obj.transform.GetComponent<UnityEngine.UI.Button>().enabled=value;
			}
		}
	}
	public void PrivacyPolicy(){
		Application.OpenURL("https://studio.example/notes/game-privacy-policy/");
	}
}
