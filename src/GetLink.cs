/*
 * Fetches a remote plist-style config at startup and copies its flags and link entries into
 * PlayerPrefs, where the banner scripts read them. Awake picks the config address from AccountType
 * and keeps this object across scenes. When offline it turns the promotions off; otherwise it
 * starts GetUrl. GetUrl parses the response with manipulateXMLString and writes the keys through
 * Links, choosing the image keys by ResolutionTypeName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

public class GetLink : MonoBehaviour {

	public ResolutionType ResolutionTypeName;
	public AccountName AccountType;

	WWW www;
	string mainServerUrl;
	public static string myRatingUrl;
	private void Awake(){
		switch(AccountType){
		case AccountName.TiKTokAndroid:
			{
				mainServerUrl = "https://promo.example/config/app-one-android.plist";
				break;
			}
		case AccountName.RPSAndroid:
			{
				mainServerUrl = "https://promo.example/config/app-two-android.plist";
				break;
			}
		case AccountName.TikTokIOS:
			{
				mainServerUrl = "https://promo.example/config/app-one-ios.plist";
				break;
			}
		case AccountName.RPSIOS:
			{
				mainServerUrl = "https://promo.example/config/app-two-ios.plist";
				break;
			}
		}
		// The banner scripts compare stored store URLs with this value so that they do not promote
		// the entry equal to it.
		myRatingUrl = "market://details?id="+"com.example.game";
		DontDestroyOnLoad (this.gameObject);
		// With no connection both flags become "NO", so CheckLink requests a banner ad and leaves
		// the more-games icon off.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			PlayerPrefs.SetString ("CanshowPromotionIcons", "NO");
			PlayerPrefs.SetString ("CanShowPromotionBanner", "NO");
			Debug.Log ("Error. Check internet connection!");
		} else {
			Debug.Log ("internet connection is available");
			StartCoroutine (GetUrl (mainServerUrl));
		}
	}

	Dictionary<string, string> configDictionary = new Dictionary<string, string>();
	IEnumerator GetUrl(string url){
		www = new WWW (url);
		yield return www;
		// On a download error nothing is written, so any values saved by an earlier run stay in
		// PlayerPrefs.
		if (string.IsNullOrEmpty (www.error)) {
			//Load ads urls
			configDictionary = manipulateXMLString (www.text);
			PlayerPrefs.SetString ("SwapBanners", configDictionary ["SwapBanners"].ToString ());
			PlayerPrefs.SetString ("CanshowPromotionIcons", configDictionary ["CanshowPromotionIcons"].ToString ());
			PlayerPrefs.SetString ("CanShowPromotionBanner", configDictionary ["CanShowPromotionBanner"].ToString ());
			switch(ResolutionTypeName){
			case ResolutionType.Portrait:
				{		
					Links ("PortraitBottomBanner", 2, "ImageUrl");
					Links ("PortraitDialgueBanner", 2, "ImageUrl");
					break;
				}
			case ResolutionType.LandScape:
				{
					Links ("LandScapeBanner", 2, "ImageUrl");
					break;
				}
			}
			// Every key built here must exist in the config; a missing one throws and stops the
			// remaining writes.
			Links ("Banner", 2, "StoreUrl");
			Links ("Image", 7, "Url");
			Links ("Dialog", 7, "BannerImageUrl");
			Links ("Dialog", 7, "BannerStoreUrl");
			Links ("Game", 7, "Url");
		}
	}
		
	/// <summary>
	/// Writes count keys named before + i + after, with i starting at 1, so Links("Game", 7, "Url")
	/// writes Game1Url through Game7Url.
	/// </summary>
	private void Links(string before , int count , string after){
		for (int i = 1; i <= count; i++) {		
			PlayerPrefs.SetString (before + i + after, configDictionary [before + i + after].ToString ());
		}
	}
	Dictionary<string, string> manipulateXMLString(string xmlFile)
	{
		List<string> listOfKeys = new List<string> ();
		List<string> listOfValues = new List<string> ();
		Dictionary<string, string> returningDictionary = new Dictionary<string, string>();
		string newKey = string.Empty;  
		string newValue = string.Empty;
		// Splitting on the opening tags leaves each key or value followed by its closing tag. For
		// example, "<key>A</key><string>YES</string>" gives "", "A</key>" and "YES</string>".
		string[] words = xmlFile.Split(new string[]{"<key>","<string>","<integer>"}, System.StringSplitOptions.None);
		foreach (string currentWord in words) {

			if (currentWord.Contains ("</key>")) {
				newKey = currentWord.Replace ("</key>", string.Empty);
				newKey = newKey.Trim ();

				listOfKeys.Add (newKey);
			}
			if (currentWord.Contains ("</string>")) {

				// The last value of the dictionary shares its fragment with the closing tags, so
				// it is cut at the first "</". An empty value there is not added.
				if (currentWord.Contains ("</dict>")) {					
					int foundResIndex = currentWord.IndexOf ("</");
					string realValue = currentWord;
					if (foundResIndex > 0) {						
						realValue = realValue.Substring (0, foundResIndex);
						realValue = realValue.Trim();
						listOfValues.Add (realValue);
					}					
				} else {
					newValue = currentWord.Replace ("</string>", string.Empty);
					newValue = newValue.Trim ();					
					listOfValues.Add (newValue);
				}
			}		
			else if (currentWord.Contains ("</integer>"))
			{
				if(currentWord.Contains("</dict>")){
					int foundResIndex = currentWord.IndexOf ("</");
					string realValue = currentWord;
					if (foundResIndex > 0) {						
						realValue = realValue.Substring (0, foundResIndex);
						realValue = realValue.Trim();
						listOfValues.Add (realValue);
					}
				}else {
					newValue = currentWord.Replace ("</integer>", string.Empty);
					newValue = newValue.Trim ();					
					listOfValues.Add (newValue);
				}
			}
		}
		// Keys and values are paired by position, so the nth key gets the nth value found.
		for (int i = 0; i < listOfKeys.Count; i++) {
			returningDictionary.Add (listOfKeys [i], listOfValues [i]);
		}
		return returningDictionary;
	}
}
