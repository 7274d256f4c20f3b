/*
 * One second after start, chooses between the promotion banner and a banner ad from stored flags,
 * and may show the more-games icon.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CheckLink : MonoBehaviour {

	public GameObject moreGames;
	public GameObject promotionBanner;
	// Use this for initialization
	void Start () {
		Invoke ("CheckNow",1);
	}
	/// <summary>
	/// MoreGamesBanner also calls this by name when it flips the banner flag.
	/// </summary>
	private void CheckNow(){
		if(PlayerPrefs.GetString ("CanShowPromotionBanner") == "YES")
		{                    
			GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().DestroyBanner ();
			Invoke ("ShowPromotionBanner",1);
		}else{
			GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().RequestBanner ();
			promotionBanner.SetActive (false);
		}

		// The icon appears only in the scene at build index 1.
		if(PlayerPrefs.GetString ("CanshowPromotionIcons") == "YES" && SceneManager.GetActiveScene().buildIndex == 1){                    
			moreGames.SetActive (true);
		}
	}
	private void ShowPromotionBanner(){		
			promotionBanner.SetActive (true);
	}
	// Update is called once per frame
	void Update () {

	}
}
