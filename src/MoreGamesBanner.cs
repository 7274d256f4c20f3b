/*
 * Shows a rotating promotion banner in two Image slots and refreshes both on enable and every ten
 * seconds. Each refresh advances the shared banner index and downloads that banner's images. When
 * SwapBanners is "YES", each refresh also counts toward toggling the promotion-banner flag and
 * asks CheckLink to reapply it. Clicked opens the store link for the current index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreGamesBanner : MonoBehaviour {
	public ResolutionType ResolutionTypeName;
	private float changeIconTimer = 10f;
	private int sameNumber = 0;	
	private int count = 0;
	private float timer = 0;
	private string swapable = "NO";
	public Image bottomBannerImage;
	public Image dialogBannerImage;
	/// <summary>
	/// Static, so the index carries over between instances. It moves from 0 to 1 and then
	/// alternates 2, 1, 2.
	/// </summary>
	static int currentBanner = 0;
	void Awake(){

	}
	void OnEnable () {
		swapable = PlayerPrefs.GetString ("SwapBanners");
		ChangeIcon ();
	}
	// Update is called once per frame	
	void Update () {
		timer += Time.deltaTime;
		if (timer >= changeIconTimer) {
			timer = 0;
			ChangeIcon ();
		}
	}
	bool same;
	WWW www;
	private void ChangeIcon(){		
		if (swapable == "YES") {
			count++;
			// On the fifth refresh the promotion banner turns off; on the tenth it turns back on
			// and the count restarts.
			if (count == 5) {
				PlayerPrefs.SetString ("CanShowPromotionBanner", "NO");
				GameObject.Find ("Check Links").GetComponent<CheckLink> ().SendMessage ("CheckNow");
			}
			if (count == 10) {
				PlayerPrefs.SetString ("CanShowPromotionBanner", "YES");
				count = 0;
				GameObject.Find ("Check Links").GetComponent<CheckLink> ().SendMessage ("CheckNow");
			}
		}
		if (currentBanner < 2) {	
			currentBanner++;
		} else {
			currentBanner = 1;
		}
		Links ("Banner", 2, "StoreUrl");
		switch (ResolutionTypeName) {
		case ResolutionType.Portrait:
			{
				DownloadImage ("PortraitBottomBanner", "ImageUrl", bottomBannerImage);
				DownloadImage ("PortraitDialgueBanner", "ImageUrl", dialogBannerImage);
				break;
			}
		case ResolutionType.LandScape:
			{
				DownloadImage ("LandScapeBanner", "ImageUrl", bottomBannerImage);
				DownloadImage ("LandScapeBanner", "ImageUrl", dialogBannerImage);
				break;
			}
		}
	}
	public void Clicked(){
		Application.OpenURL(PlayerPrefs.GetString ("Banner"+currentBanner+"StoreUrl"));
	}
	private void DownloadImage(string before, string after,Image img){
		string imageSource;
		// When Links found entry 1 or 2 equal to GetLink.myRatingUrl, the other entry is forced
		// and currentBanner follows it, so Clicked opens the banner that is shown.
		if (sameNumber == 1) {
			imageSource = before + 2 + after;
			currentBanner = 2;
		} else if (sameNumber == 2) {
			imageSource = before + 1 + after;
			currentBanner = 1;
		}
		else {
			imageSource = before + currentBanner + after;	
		}
		imageSource = PlayerPrefs.GetString (imageSource);
		StartCoroutine (downloadImg (imageSource,img));
	}
	private void Links(string before , int count , string after){
		for (int i = 1; i <= count; i++) {
			if (PlayerPrefs.GetString (before + i + after) == GetLink.myRatingUrl) {
				sameNumber = i;
			}
		}	
	}
	IEnumerator downloadImg(string url,Image img){    
		// Nothing is downloaded once RemoveAds is non-zero.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			Texture2D texture = new Texture2D (1, 1);
			WWW www = new WWW (url);
			yield return www;
			www.LoadImageIntoTexture (texture);
			Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			img.overrideSprite = image;
		}
	}

}
