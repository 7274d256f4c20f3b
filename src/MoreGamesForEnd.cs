/*
 * Promotion tile that downloads an icon from a URL stored in PlayerPrefs and opens the matching
 * game link on click. Tiles hide themselves when promotions are turned off or ads are removed. A
 * static counter shared by every tile chooses between slot itemNumber and slot itemNumber+3. When
 * the chosen slot's link equals GetLink.myRatingUrl, slot 7 supplies both the image and the link.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MoreGamesForEnd : MonoBehaviour 
{
	public int itemNumber;
	int alternateItemNumber;
	int originalItemNumber;
	public static int number = 0;
	Image render;
	bool same;
	WWW www;

	void Awake()
	{
		if(PlayerPrefs.GetString("CanshowPromotionIcons")=="NO" || PlayerPrefs.GetInt("RemoveAds")!=0)
		{
			gameObject.SetActive(false);
		}

		originalItemNumber= itemNumber;
		alternateItemNumber= itemNumber+3;
		number++;
	}

	void Start () 
	{
		// number counts every Awake and is never reset. On a first load with two tiles, both
		// Awakes run before Start, so both tiles see 2 and switch to their alternate slot; item 1,
		// for example, reads slot 4.
		if( number % 2 == 0)
		{
			itemNumber= alternateItemNumber;
		}	
		else
		{
			itemNumber= originalItemNumber;
		}

		render = GetComponent<Image>();
		ChangeIcon();
	}

	void Update () {}


	void ChangeIcon()	
	{
		same = false;

		if(PlayerPrefs.GetString("Game"+itemNumber+"Url")==GetLink.myRatingUrl)
		{
			same = true;
		}

		if(!same)
			StartCoroutine(downloadImg(PlayerPrefs.GetString("Image"+itemNumber+"Url")));
		else
			StartCoroutine(downloadImg(PlayerPrefs.GetString("Image7Url")));
	}
	

	//-----------------------------------------------------------------------------------------

	public void ImageClicked()	//On Click Handler
	{
		if(!same)
			Application.OpenURL(PlayerPrefs.GetString("Game"+itemNumber+"Url"));
		else
			Application.OpenURL(PlayerPrefs.GetString("Game7Url"));
	}

	//-----------------------------------------------------------------------------------------
	
	 IEnumerator downloadImg(string url)
	{
		Texture2D texture = new Texture2D (1, 1);
		WWW www = new WWW (url); 
		yield return www; 
		www.LoadImageIntoTexture (texture);
		Sprite image = Sprite.Create ( texture, 
		                              new Rect (0, 0, texture.width, texture.height), 
		                              new Vector2 (0.5f, 0.5f));
		render.overrideSprite = image;

	}
}
