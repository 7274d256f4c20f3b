using EngineHost;
using static EngineHost.Host;
using OnePF;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using ChartboostSDK;
using Xunit;

/// <summary>Rewarded videos, interstitials and purchases.</summary>
public class AdTests : GameTest
{
	/// <summary>
	/// A locked spray tool at (2, 2) is expected to start with its drag and hand disabled and its
	/// button redirected to WatchVideoCaller. One tap, with Unity Ads ready, should play a rewarded
	/// video and restore the button's own target and message. It should also store 1 under the
	/// tool's name and remove the video badge.
	/// </summary>
	[Fact]
	public void LockedToolUnlocksAfterAFinishedVideo()
	{
		Advertisement.ready = true;
		GameObject tool = null, target = null, gloves = null;
		SpriteRenderer hand = null;
		Scene(3, () =>
		{
			VideoHandler();
			target = Obj("spray bottle");
			tool = Obj("spray", 2, 2);
			tool.AddComponent<BoxCollider>();
			tool.AddComponent<BoxCollider2D>();
			tool.AddComponent<Drag_object>();
			tk2dButton button = tool.AddComponent<tk2dButton>();
			button.targetObject = target;
			button.messageName = "OnSprayParticle";
			AdsPanelManager locked = tool.AddComponent<AdsPanelManager>();
			locked.videoButton = Obj("videoicon", 2, 2, tool);
			locked.handIndicator = (hand = Add<SpriteRenderer>("hand")).gameObject;
			gloves = Obj("gloves", -2, -2);
			gloves.AddComponent<BoxCollider>();
			gloves.AddComponent<Drag_Asf>();
			gloves.AddComponent<tk2dButton>().messageName = "EnableDragableCollider";
			gloves.AddComponent<AdsPanelManager>().videoButton = Obj("video", -2, -2, gloves);
		});
		// The first frame lets the lock scripts run, so the lock is in place before anything is
		// asserted.
		Host.Frame();
		Assert.False(tool.GetComponent<Drag_object>().enabled || hand.enabled);
		Assert.Equal("WatchVideoCaller", tool.GetComponent<tk2dButton>().messageName);
		Host.Tap(new Vector2(2, 2));
		Assert.Contains("UnityAds show rewardedVideo", Host.Ads);
		Assert.Equal(1, PlayerPrefs.GetInt("spray"));
		Assert.True(tool.GetComponent<Drag_object>().enabled && hand.enabled);
		Assert.Same(target, tool.GetComponent<tk2dButton>().targetObject);
		Assert.Equal("OnSprayParticle", tool.GetComponent<tk2dButton>().messageName);
		// Null here means the badge child was destroyed or deactivated, since Find skips inactive
		// objects.
		Assert.Null(GameObject.Find("videoicon"));
		// Drag trace: a touch begins on the tool at (2, 2) and moves to (3, 3), and the tool
		// follows. When the touch ends, the tool is expected back at (2, 2), its place before the
		// drag.
		Host.Touch(new Vector2(2, 2), TouchPhase.Began);
		Host.Frame();
		Host.Touch(new Vector2(3, 3), TouchPhase.Moved);
		Host.Frame();
		Assert.Equal(new Vector2(3, 3), (Vector2)tool.transform.position);
		Host.Touch(new Vector2(3, 3), TouchPhase.Ended);
		Host.Frame();
		Assert.Equal(new Vector2(2, 2), (Vector2)tool.transform.position);

		// An EnableDragableCollider tool is touched safely before its collider comes, then drags.
		Host.Tap(new Vector2(-2, -2));
		Host.Touch(new Vector2(-2, -2), TouchPhase.Began);
		// A whole second of frames with the touch still down must raise no exception before the
		// gloves get their collider.
		Host.Run(1);
		Assert.Empty(Host.Exceptions);
		Host.Touch(new Vector2(-2, -2), TouchPhase.Began);
		Host.Frame();
		Host.Touch(new Vector2(-1, -1), TouchPhase.Moved);
		Host.Frame();
		Assert.Equal(new Vector2(-1, -1), (Vector2)gloves.transform.position);
	}

	/// <summary>
	/// Both rows expect every kind of lock handler to open on the first frame. "RemoveAds" sets the
	/// ad-free flag and stores 0 for each item. "watched" leaves ads on but stores 1 under each
	/// item's key.
	/// </summary>
	[Theory]
	[InlineData("RemoveAds")]
	[InlineData("watched")]
	public void ItemsOpenAtOnceWhenAdFreeOrAlreadyWatched(string key)
	{
		// The keys are the names of the objects that carry the handlers. The UI-button handler
		// sits on "stage video", not on "stage", so that is the key it is given.
		PlayerPrefs.SetInt(key == "RemoveAds" ? key : "spray", 1);
		foreach (string item in new[] { "dress", "stage video", "gloves" }) PlayerPrefs.SetInt(item, key == "RemoveAds" ? 0 : 1);
		GameObject spray = null, dress = null, gloves = null;
		Button stage = null;
		Scene(3, () =>
		{
			VideoHandler();
			spray = Obj("spray");
			spray.AddComponent<Drag_Asf>();
			spray.AddComponent<AdsPanelManager>().videoButton = Obj("videoicon", 0, 0, spray);
			dress = Obj("dress");
			dress.AddComponent<tk2dButton>();
			dress.AddComponent<WatchVideoHandler>();
			Obj("video icon", 0, 0, dress);
			stage = Add<Button>("stage");
			Add<WatchVideoHandlerForUIButton>("stage video", 0, 0, stage.gameObject);
			gloves = Obj("gloves");
			gloves.AddComponent<Drag_Asf>();
			gloves.AddComponent<WatchVideoHandlerUtility>().videoButton = Obj("glove badge");
		});
		Host.Frame();
		Assert.True(spray.GetComponent<Drag_Asf>().enabled && dress.GetComponent<tk2dButton>().enabled);
		Assert.True(stage.enabled && gloves.GetComponent<Drag_Asf>().enabled);
		// All four badges must be gone or inactive, each handler having cleared its own badge.
		foreach (string badge in new[] { "videoicon", "video icon", "stage video", "glove badge" }) Assert.Null(GameObject.Find(badge));
	}

	/// <summary>
	/// No network is made ready, so a video request has nothing to show. The panel that opens
	/// depends only on reachability: NoAdsPanel when online, NoInternetPanel when Host.Internet is
	/// NotReachable.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void WithNoVideoTheNoAdsOrNoInternetPanelOpens(bool online)
	{
		if (!online) Host.Internet = NetworkReachability.NotReachable;
		NoVideoAvailable noVideo = null;
		Scene(2, () =>
		{
			VideoHandler();
			noVideo = Add<NoVideoAvailable>("no video");
			noVideo.noVideoPanael = Obj("no video panel", 0, 0, null, false);
			Add<WatchVideoHandlerUtility>("gloves").videoButton = Obj("video badge");
		});
		Host.Frame();
		GameObject.Find("gloves").SendMessage("WatchVideoCaller");
		// Both panels are built inactive by VideoHandler, so a non-null Find means the request
		// activated exactly the expected one.
		Assert.Equal(online, GameObject.Find("NoAdsPanel") != null);
		Assert.Equal(!online, GameObject.Find("NoInternetPanel") != null);
		noVideo.ShowNoVideoPanel();
		Assert.True(noVideo.noVideoPanael.activeSelf);
		noVideo.CloseNoVideoPanel();
		Assert.False(NoVideoAvailable.videoNotAvailable);
		WatchVieo._instance.CloseNoAdsAvailablePanel();
		WatchVieo._instance.CloseNoInternetAvaiable();
		Assert.Null(GameObject.Find(online ? "NoAdsPanel" : "NoInternetPanel"));
		// The badge survives because no video finished and nothing was unlocked.
		Assert.NotNull(GameObject.Find("video badge"));
	}

	/// <summary>
	/// Vungle is the only ready network at first. Three locks are exercised in turn: a utility lock
	/// on draggable gloves, a dress opened through the watch-or-buy dialog, and a UI button.
	/// </summary>
	[Fact]
	public void VideosFromVungleTheDialogAndUIButtonsUnlockTheirItems()
	{
		Vungle.available = true;
		GameObject dress = null, dialog = null, gloves = null;
		Button stage = null;
		BoxCollider2D home = null;
		Scene(2, () =>
		{
			dialog = VideoHandler().transform.Find("WatchVideoOrBuy").gameObject;
			Add<VideoButtonClicked>("close", 0, 0, dialog);
			home = Add<BoxCollider2D>("home", -4, 6);
			dress = Obj("pink dress", 1, 1);
			dress.AddComponent<BoxCollider>();
			dress.AddComponent<tk2dButton>().messageName = "Wear";
			dress.AddComponent<WatchVideoHandler>();
			GameObject icon = Obj("video icon", 1, 1, dress);
			icon.AddComponent<BoxCollider>();
			tk2dButton open = icon.AddComponent<tk2dButton>();
			open.targetObject = icon;
			open.messageName = "ShowDialgoueBox";
			icon.AddComponent<VideoButtonClicked>();
			stage = Add<Button>("stage");
			Add<WatchVideoHandlerForUIButton>("stage video", 0, 0, stage.gameObject);
			GameObject box = Obj("glove box");
			iTweenScaleHelper grow = box.AddComponent<iTweenScaleHelper>();
			grow.scale = new Vector3(2, 2, 2);
			grow.time = 0.5f;
			gloves = Obj("gloves", 0, 0, box);
			gloves.AddComponent<BoxCollider2D>();
			gloves.AddComponent<Drag_Asf>();
			WatchVideoHandlerUtility locked = gloves.AddComponent<WatchVideoHandlerUtility>();
			locked.videoButton = Obj("glove badge");
			locked.handIndicator = Add<SpriteRenderer>("glove hand").gameObject;
		});
		Host.Frame();
		Assert.False(gloves.GetComponent<BoxCollider2D>().enabled || gloves.GetComponent<Drag_Asf>().enabled);
		gloves.SendMessage("WatchVideoCaller");
		// One frame is needed after WatchVideoCaller before the Vungle play appears in the log and
		// the gloves unlock.
		Host.Frame();
		Assert.Contains("Vungle play rewarded", Host.Ads);
		Assert.Null(GameObject.Find("NoAdsPanel"));
		Assert.True(gloves.GetComponent<BoxCollider2D>().enabled && gloves.GetComponent<Drag_Asf>().enabled);
		Assert.True(GameObject.Find("glove hand").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("gloves"));
		// The reward flag is expected to be cleared once the reward has been applied.
		Assert.False(InitializeVungle.rewardedAd);
		Assert.Equal(1, gloves.transform.parent.localScale.x);
		// The parent box's scale helper has a 0.5 s time, so 0.6 s of frames is enough for the
		// expected scale of 2.
		Host.Run(0.6f);
		Assert.Equal(2, gloves.transform.parent.localScale.x);

		Assert.False(dress.GetComponent<tk2dButton>().enabled);
		// The tap at (1, 1) lands on the video icon above the dress, whose button sends
		// ShowDialgoueBox to itself. The dialog should open, disable the home collider and aim its
		// watch button at the dress.
		Host.Tap(new Vector2(1, 1));
		Assert.True(dialog.activeSelf && !home.enabled);
		Assert.Same(dress, dialog.transform.Find("watch video button").GetComponent<tk2dButton>().targetObject);
		dialog.transform.Find("close").SendMessage("CloseDialgoueBox");
		Assert.False(dialog.activeSelf);
		Assert.True(home.enabled);
		Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
		Host.Tap(new Vector2(1, 1));
		// Unity Ads is made ready only now, before the watch button is tapped, so the dress unlock
		// comes from that tap.
		Advertisement.ready = true;
		Host.Tap(new Vector2(5, 20));
		Assert.Equal(1, PlayerPrefs.GetInt("pink dress"));
		Assert.True(dress.GetComponent<tk2dButton>().enabled && !dialog.activeSelf && home.enabled);
		Assert.Equal("Wear", dress.GetComponent<tk2dButton>().messageName);
		Assert.Null(GameObject.Find("video icon"));

		Assert.False(stage.enabled);
		GameObject.Find("stage video").SendMessage("WatchVideoCaller");
		// Two frames pass before the UI button is checked.
		Host.Frame();
		Host.Frame();
		Assert.True(stage.enabled);
		Assert.Null(GameObject.Find("stage video"));
	}

	/// <summary>
	/// Loads scene 1 afresh with a Text driven by WatchVideo_100, runs one frame so the count is
	/// shown, and returns the Text. Prefs set between calls carry over, because only the test's
	/// constructor clears them.
	/// </summary>
	static Text Hundred()
	{
		Text text = null;
		Scene(1, () =>
		{
			VideoHandler();
			text = Add<Text>("hundred");
			text.gameObject.AddComponent<WatchVideo_100>().text = text;
		});
		Host.Frame();
		return text;
	}

	/// <summary>
	/// The number shown is the count still to watch: 100 when nothing is stored, 99 after one
	/// video. With VideoCount stored as 1, the last video should hide the counter and store
	/// RemoveAds = 1.
	/// </summary>
	[Fact]
	public void HundredVideosCountDownToAdFree()
	{
		Advertisement.ready = true;
		Text text = Hundred();
		Assert.Equal("100", text.text);
		text.SendMessage("WatchVideoCaller");
		Host.Frame();
		Assert.Equal("99", text.text);
		PlayerPrefs.SetInt("VideoCount", 1);
		text = Hundred();
		Assert.Equal("1", text.text);
		text.SendMessage("WatchVideoCaller");
		Host.Frame();
		Host.Frame();
		Assert.False(text.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
	}

	/// <summary>
	/// Loads a scene holding only an AdMob script, with its interstitial readiness set, and a
	/// ChartBoostGeneric for the given placement.
	/// </summary>
	static void Interstitials(int scene, ChartBoostGeneric.CallType type, bool adMobReady)
	{
		Scene(scene, () =>
		{
			Add<GoogleMobileAdsDemoScript>("AdMob").interstitialReady = adMobReady;
			Add<ChartBoostGeneric>("Interstitial").CallTypeName = type;
		});
	}

	/// <summary>
	/// The cached start ad must wait about three seconds: it is absent after 2.9 s of frames and
	/// present after 3.1 s. GetRange(4, …) skips the first four log entries of each reload and
	/// checks what follows. With AppLovin preloaded, AppLovin shows after the MainMenuEnd cache. On
	/// the next reload, AppLovin is asked to preload and AdMob's interstitial shows instead.
	/// </summary>
	[Fact]
	public void MainMenuShowsTheDelayedStartAdThenTheEndAdsInOrder()
	{
		Chartboost.cached.Add(CBLocation.MainMenuStart);
		Interstitials(1, ChartBoostGeneric.CallType.MainMenu, true);
		Host.Run(2.9f);
		Assert.DoesNotContain("Chartboost show MainMenuStart", Host.Ads);
		Host.Run(0.2f);
		Assert.Contains("Chartboost show MainMenuStart", Host.Ads);
		Host.Ads.Clear();
		AppLovin.preloaded = true;
		Interstitials(1, ChartBoostGeneric.CallType.MainMenu, true);
		Assert.Equal(new[] { "Chartboost cache MainMenuEnd", "AppLovin show" }, Host.Ads.GetRange(4, 2));
		Host.Ads.Clear();
		Interstitials(1, ChartBoostGeneric.CallType.MainMenu, true);
		Assert.Equal(new[] { "Chartboost cache MainMenuEnd", "AppLovin preload", "AdMob interstitial show" }, Host.Ads.GetRange(4, 3));
	}

	/// <summary>
	/// Each row gives the placement, the ready networks as words matched with Contains, and the
	/// single expected show or play line. The two "AdMob AppLovin" rows show that Selection prefers
	/// AdMob while Pause prefers AppLovin.
	/// </summary>
	[Theory]
	[InlineData(ChartBoostGeneric.CallType.Selection, "Chartboost AppLovin", "Chartboost show Static")]
	[InlineData(ChartBoostGeneric.CallType.Selection, "AdMob AppLovin", "AdMob interstitial show")]
	[InlineData(ChartBoostGeneric.CallType.Pause, "AdMob AppLovin", "AppLovin show")]
	[InlineData(ChartBoostGeneric.CallType.Pause, "Unity Vungle", "UnityAds show video")]
	[InlineData(ChartBoostGeneric.CallType.None, "Vungle", "Vungle play")]
	public void EachPlacementShowsTheFirstReadyNetworkInItsOrder(ChartBoostGeneric.CallType type, string ready, string shown)
	{
		// CallType.None stands for a call from gameplay. The last assertion expects the flag to be
		// left as it was set here.
		ProjectManager.isFromGamePlay = type == ChartBoostGeneric.CallType.None;
		if (ready.Contains("Chartboost")) Chartboost.cached.Add(CBLocation.Static);
		AppLovin.preloaded = ready.Contains("AppLovin");
		Advertisement.ready = ready.Contains("Unity");
		Vungle.available = ready.Contains("Vungle");
		Interstitials(2, type, ready.Contains("AdMob"));
		Assert.Equal(shown, Host.Ads.FindLast(line => line.Contains("show") || line.Contains("play")));
		// Exactly one show or play line may appear, so no second network is tried after the first
		// ready one.
		Assert.Single(Host.Ads, line => line.Contains("show") || line.Contains("play"));
		Assert.Equal(type == ChartBoostGeneric.CallType.None, ProjectManager.isFromGamePlay);
	}

	[Fact]
	public void AdFreeGameAsksNoNetwork()
	{
		PlayerPrefs.SetInt("RemoveAds", 1);
		Chartboost.cached.Add(CBLocation.MainMenuStart);
		Interstitials(1, ChartBoostGeneric.CallType.MainMenu, true);
		// Four seconds is past the three-second start-ad delay, yet with ads removed the log must
		// stay empty, not even holding a cache or preload call.
		Host.Run(4);
		Assert.Empty(Host.Ads);
	}

	/// <summary>
	/// Builds the store: the handler with its NoAdsPanel already open, the IAB object, an AdMob
	/// banner marked shown, and the IAPCaller that buys. Store is passed to Scene as its make
	/// action.
	/// </summary>
	static void Store()
	{
		VideoHandler().GetComponent<WatchVieo>().panels[0].SetActive(true);
		Add<InAppBtn>("OpenIAB");
		Add<GoogleMobileAdsDemoScript>("AdMob").bannerShown = true;
		Add<IAPCaller>("Buy");
	}

	[Fact]
	public void UnpaidPremiumPurchaseFailsAndNothingUnlocks()
	{
		Scene(1, Store);
		Host.Run(0.2f);
		string failed = null;
		OpenIABEventManager.purchaseFailedEvent += (code, message) => failed = message;
		// Time is frozen before buying, so the assertion after it shows that CallUnityIAP restores
		// the time scale and closes the open NoAdsPanel at once.
		Time.timeScale = 0;
		GameObject.Find("Buy").GetComponent<IAPCaller>().CallUnityIAP();
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("NoAdsPanel"));
		Host.Run(0.2f);
		// The failure arrives only after further frames, so the handler is subscribed before
		// Host.Run.
		Assert.Equal("Purchase of thispremium_pack was not paid", failed);
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Assert.Equal("", PlayerPrefs.GetString("ultrasound"));
		Assert.NotNull(GameObject.Find("Buy"));
	}

	[Fact]
	public void OwnedPremiumPackUnlocksEverythingAndReloadsTheScene()
	{
		// Owning the pack before the scene loads means the store finds it on start-up. It should
		// remove ads, store "None" for every stage and reload build index 2, CharacterSelection,
		// where OnLoad adds "reloaded".
		OpenIAB.Own("thispremium_pack");
		Scene(2, Store);
		OnLoad("CharacterSelection", () => Obj("reloaded"));
		Host.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		foreach (string stage in new[] { "ultrasound", "labour_room", "operation_thaeter", "spinal_injection", "surgery", "baby_cleaning" })
			Assert.Equal("None", PlayerPrefs.GetString(stage));
		Assert.Null(GameObject.Find("NoAdsPanel"));
		Assert.NotNull(GameObject.Find("reloaded"));
	}

	[Fact]
	public void OwnedProRemovesAdsAndCoinPacksAreConsumed()
	{
		OpenIAB.Own("thisbuy_pro");
		OpenIAB.Own("buy_150_coins_2");
		OpenIAB.Own("buy_2500_coins_4");
		Scene(1, Store);
		Host.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.False(GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().bannerShown);
		// Coin packs must no longer be owned after start-up, while the pro unlock stays owned.
		// "Buy" still exists because, unlike the premium pack, nothing reloads the scene.
		Assert.False(OpenIAB.Owns("buy_150_coins_2") || OpenIAB.Owns("buy_2500_coins_4"));
		Assert.True(OpenIAB.Owns("thisbuy_pro"));
		Assert.NotNull(GameObject.Find("Buy"));
	}
}
