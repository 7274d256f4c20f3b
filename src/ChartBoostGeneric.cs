/*
 * Shows an interstitial ad when this object is enabled, picking the provider chain from
 * CallTypeName. Awake pre-caches the four Chartboost locations and finds the AdMob object;
 * OnEnable then tries one Chartboost location and, if nothing is cached, falls back through
 * AppLovin, AdMob, Unity Ads and Vungle in an order that depends on the call type. Awake runs
 * before OnEnable on the same object, so adMob is set by the time the fallbacks use it. Nothing is
 * shown or cached while the RemoveAds preference is nonzero.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartBoostGeneric : MonoBehaviour
{

		/// <summary>
		/// Chooses the switch branch in OnEnable; Awake overrides it with GameEnd when returning
		/// from gameplay.
		/// </summary>
		public CallType CallTypeName;
		/// <summary>
		/// Static, so it survives scene loads: only the first main menu visit in a run takes the
		/// delayed path.
		/// </summary>
		private static bool firstTimeOnMainMenu = true;
		private static bool firstEnd = true;
		private GameObject adMob;
		/// <summary>
		/// Seconds before MainMenuDelay runs on the first main menu visit.
		/// </summary>
		private float delay = 3f;

		// Use this for initialization
		void Awake ()
		{
				// Coming back from gameplay forces the GameEnd placement; CheckisFromGamePlay clears the
				// flag.
				if (ProjectManager.isFromGamePlay) {
						CallTypeName = CallType.GameEnd;
				}
				// Found by name; the AdMob, Selection, Pause and GameEnd fallbacks need an object
				// named AdMob with a GoogleMobileAdsDemoScript on it.
				adMob = GameObject.Find ("AdMob");
				// PlayerPrefs.GetInt returns 0 for a missing key, so ads stay on until RemoveAds
				// is written as 1.
				if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
						// Only locations with no cached interstitial are requested again.
						if (!Chartboost.hasInterstitial (CBLocation.MainMenuStart)) {
								Chartboost.cacheInterstitial (CBLocation.MainMenuStart);
						}
						if (!Chartboost.hasInterstitial (CBLocation.Static)) {
								Chartboost.cacheInterstitial (CBLocation.Static);

						}
						if (!Chartboost.hasInterstitial (CBLocation.GameLoopEnd)) {
								Chartboost.cacheInterstitial (CBLocation.GameLoopEnd);
						}
						if (!Chartboost.hasInterstitial (CBLocation.MainMenuEnd)) {
								Chartboost.cacheInterstitial (CBLocation.MainMenuEnd);

						}
				}
		}

		/// <summary>
		/// Called only through Invoke by its string name, so renaming it silently stops the
		/// first-visit ad.
		/// </summary>
		void MainMenuDelay ()
		{
				if (Chartboost.hasInterstitial (CBLocation.MainMenuStart)) {
						Chartboost.showInterstitial (CBLocation.MainMenuStart);
				} else {
						Chartboost.cacheInterstitial (CBLocation.MainMenuStart);
				}
		}

		void OnEnable ()
		{
				if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
						switch (CallTypeName) {
						case CallType.None:
								break;
						case CallType.MainMenu:
								// On a later visit the MainMenuEnd location is tried; the first
								// visit schedules MainMenuStart instead.
								if (!firstTimeOnMainMenu) {
										if (Chartboost.hasInterstitial (CBLocation.MainMenuEnd)) {
												Chartboost.showInterstitial (CBLocation.MainMenuEnd);
										} else {
												Chartboost.cacheInterstitial (CBLocation.MainMenuEnd);
												// If Chartboost has nothing, AppLovin goes next,
												// then AdMob, Unity Ads and Vungle, and only the
												// first ready one shows.
												if (AppLovin.HasPreloadedInterstitial ()) {
														AppLovin.ShowInterstitial ();
												} else {
														AppLovin.PreloadInterstitial ();
														if (adMob.GetComponent<GoogleMobileAdsDemoScript> ().IsInterstitialReady ()) {
																adMob.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
														} else if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
																UnityEngine.Advertisements.Advertisement.Show ();
														} else if (Vungle.isAdvertAvailable ()) {
																Vungle.playAd (false, string.Empty, 6);
														}
												}
										}
								} else {
										// With delay at 3, the MainMenuStart ad appears three
										// seconds after the menu is enabled, provided Chartboost
										// has cached it by then.
										Invoke ("MainMenuDelay", delay);
										firstTimeOnMainMenu = false;
								}
								break;
						case CallType.Selection:
								// Selection and GameEnd use the same chain: their Chartboost
								// location, then AdMob, AppLovin, Unity Ads, Vungle.
								if (Chartboost.hasInterstitial (CBLocation.Static)) {
										Chartboost.showInterstitial (CBLocation.Static);
								} else {
										Chartboost.cacheInterstitial (CBLocation.Static);
										if (adMob.GetComponent<GoogleMobileAdsDemoScript> ().IsInterstitialReady ()) {
												adMob.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
										} else if (AppLovin.HasPreloadedInterstitial ()) {
												AppLovin.ShowInterstitial ();
										} else {
												AppLovin.PreloadInterstitial ();
												if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
														UnityEngine.Advertisements.Advertisement.Show ();
												} else if (Vungle.isAdvertAvailable ()) {
														Vungle.playAd (false, string.Empty, 6);
												}
										}
								}
								break;
						case CallType.Pause:
								// Pause skips Chartboost and starts with AppLovin.
								if (AppLovin.HasPreloadedInterstitial ()) {
										AppLovin.ShowInterstitial ();
								} else {
										// Preloading here means AppLovin may be ready on the next
										// pause even though another provider is used now.
										AppLovin.PreloadInterstitial ();
										if (adMob.GetComponent<GoogleMobileAdsDemoScript> ().IsInterstitialReady ()) {
												adMob.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
										} else if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
												UnityEngine.Advertisements.Advertisement.Show ();
										} else if (Vungle.isAdvertAvailable ()) {
												Vungle.playAd (false, string.Empty, 6);
										}
								}
								break;
						case CallType.GameEnd:
								if (Chartboost.hasInterstitial (CBLocation.GameLoopEnd)) {
										Chartboost.showInterstitial (CBLocation.GameLoopEnd);
								} else {
										Chartboost.cacheInterstitial (CBLocation.GameLoopEnd);
										if (adMob.GetComponent<GoogleMobileAdsDemoScript> ().IsInterstitialReady ()) {
												adMob.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
										} else if (AppLovin.HasPreloadedInterstitial ()) {
												AppLovin.ShowInterstitial ();
										} else {
												AppLovin.PreloadInterstitial ();
												if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
														UnityEngine.Advertisements.Advertisement.Show ();
												} else if (Vungle.isAdvertAvailable ()) {
														Vungle.playAd (false, string.Empty, 6);
												}
										}
								}
								break;
						}
				}
		}

		/// <summary>
		/// Where an interstitial is requested:
		/// MainMenu :when main menu is shown
		/// Selection :when entering selection
		/// Pause :when pause button is clicked
		/// GameEnd :when the game has ended
		/// </summary>
		public enum CallType
		{
				/// <summary>
				/// Unity stores enum fields by index, so inserting members before None changes what
				/// scenes already saved select.
				/// </summary>
				MainMenu,
				Selection,
				Pause,
				GameEnd,
				None}
		;

		void Start ()
		{
		}
	
		void Update ()
		{
		}
}
