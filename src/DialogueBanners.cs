/*
 * Loads one dialog banner image from stored URLs and opens the matching store link when clicked.
 * Entry 7 is used instead when entry itemNumber's store URL equals GetLink.myRatingUrl.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DialogueBanners : MonoBehaviour {


	public int itemNumber;
	public Image myBanner;
	void Awake(){
	}
	void Start () {
		ChangeIcon ();
	}

	// Update is called once per frame
	void Update () {
	}

	bool same;
	WWW www;
	private void ChangeIcon(){		
		same = false;
		// Keys follow the pattern GetLink writes, so itemNumber 3 reads "Dialog3BannerStoreUrl".
		if (PlayerPrefs.GetString ("Dialog" + itemNumber + "BannerStoreUrl") == GetLink.myRatingUrl) {
			same = true;
		}		
		if (!same) {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Dialog" + itemNumber + "BannerImageUrl")));
		} else {
			StartCoroutine (downloadImg (PlayerPrefs.GetString ("Dialog7BannerImageUrl")));
		}
	}
	public void ImageClicked(){
		if (!same) {
			Application.OpenURL(PlayerPrefs.GetString("Dialog"+itemNumber+"BannerStoreUrl"));
		} else {
			Application.OpenURL (PlayerPrefs.GetString ("Dialog7BannerStoreUrl"));
		}
	}
	/// <summary>
	/// Downloads the image into a texture and wraps the whole texture in a centre-pivoted sprite,
	/// which is shown over the Image's own sprite.
	/// </summary>
	IEnumerator downloadImg(string url){    
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url);
		yield return www;
		www.LoadImageIntoTexture (texture);
		Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width , texture.height ), new Vector2 (0.5f, 0.5f));
		myBanner.overrideSprite = image;
	}

}
