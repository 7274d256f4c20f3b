/*
 * Exercises the promotion flow against a scripted host. A GetLink object in scene 0 downloads a
 * plist config and writes each key's value into PlayerPrefs. Scene-1 components such as CheckLink,
 * MoreGamesForEnd, DialogueBanners, MoreGamesBanner and AdDialogHandler then read those prefs to
 * apply banner images, open store links and toggle the ad banner. Every test builds its scene
 * through Scene(index, setup) and advances time only through Host.Frame and Host.Run. Assertions
 * between those calls therefore see the state after a known number of frames or seconds. The
 * network is set up before the download frame, through PromoServer.Start, Host.Serve or
 * Host.Internet.
 */
using System.Text;
using EngineHost;
using static EngineHost.Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The promotion config and banners.</summary>
public class PromotionTests : GameTest
{
	/// <summary>
	/// One Frame after scene 0 starts is enough for GetLink's prefs to be readable. The scene-1
	/// components built next in the same test read those stored values.
	/// </summary>
	[Fact]
	public void GetLinkStoresTheServedConfigAndTheBannersUseIt()
	{
		PromoServer.Start();
		Scene(0, () => Add<GetLink>("GetLink"));
		Host.Frame();
		Assert.Equal("NO", PlayerPrefs.GetString("SwapBanners"));
		Assert.Equal("https://promo.example/img/bottom2.png", PlayerPrefs.GetString("PortraitBottomBanner2ImageUrl"));
		Assert.Equal("https://promo.example/store/dialog7", PlayerPrefs.GetString("Dialog7BannerStoreUrl"));

		// Dialog3's link is set to this game's own rating URL. Clicking the item-3 dialog banner
		// is later expected to open the Dialog7 link, so an entry pointing at this game is passed
		// over for another one.
		PlayerPrefs.SetString("Dialog3BannerStoreUrl", GetLink.myRatingUrl);
		CheckLink links = null;
		Image endIcon = null, dialogBanner = null;
		Scene(1, () =>
		{
			// bannerShown starts true so the one-second check can see it turned off.
			Add<GoogleMobileAdsDemoScript>("AdMob").bannerShown = true;
			links = Add<CheckLink>("Check Links");
			links.moreGames = Obj("more games", 0, 0, null, false);
			links.promotionBanner = Obj("promotion banner", 0, 0, null, false);
			endIcon = Add<Image>("end icon");
			endIcon.gameObject.AddComponent<MoreGamesForEnd>().itemNumber = 2;
			dialogBanner = Add<Image>("dialog banner");
			DialogueBanners banner = dialogBanner.gameObject.AddComponent<DialogueBanners>();
			banner.itemNumber = 3;
			banner.myBanner = dialogBanner;
		});
		// Two frames pass before the sprite checks, which only need each served image to have been
		// applied as overrideSprite.
		Host.Frame();
		Host.Frame();
		Assert.Equal(2, endIcon.overrideSprite.texture.width);
		Assert.Equal(2, dialogBanner.overrideSprite.texture.height);
		endIcon.GetComponent<MoreGamesForEnd>().ImageClicked();
		Assert.Equal("https://promo.example/store/game2", Host.OpenedUrl);
		dialogBanner.GetComponent<DialogueBanners>().ImageClicked();
		Assert.Equal("https://promo.example/store/dialog7", Host.OpenedUrl);
		// After one second the AdMob banner is off and moreGames is shown while the promotion
		// banner is still hidden. The promotion banner only appears after a second run, so the two
		// objects switch at different times.
		Host.Run(1);
		Assert.False(GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().bannerShown);
		Assert.True(links.moreGames.activeSelf && !links.promotionBanner.activeSelf);
		Host.Run(1);
		Assert.True(links.promotionBanner.activeSelf);
	}

	/// <summary>
	/// The served plist mixes integer and string values, and all of them are stored as text.
	/// SwapBanners is the final key before the dict closes, so its value has no following key after
	/// it.
	/// </summary>
	[Fact]
	public void ParserTakesIntegersAndTheLastValueBeforeTheDictEnd()
	{
		string plist = "<plist>\n<dict>\n<key>CanshowPromotionIcons</key>\n<integer>1</integer>\n<key>CanShowPromotionBanner</key>\n"
			+ "<string>NO</string>\n<key>SwapBanners</key>\n<integer>7</integer>\n</dict>\n</plist>";
		Host.Serve(path => Encoding.UTF8.GetBytes(plist));
		Scene(0, () => Add<GetLink>("GetLink"));
		Host.Frame();
		Assert.Equal("1", PlayerPrefs.GetString("CanshowPromotionIcons"));
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.Equal("7", PlayerPrefs.GetString("SwapBanners"));
	}

	/// <summary>
	/// With no network, both flags read NO right after scene 0 is built, before any frame. The
	/// MoreGamesForEnd object in scene 1 can then no longer be found.
	/// </summary>
	[Fact]
	public void WithoutInternetBothFlagsAreNoAndAFailedDownloadWritesNothing()
	{
		Host.Internet = NetworkReachability.NotReachable;
		Scene(0, () => Add<GetLink>("GetLink"));
		Assert.Equal("NO", PlayerPrefs.GetString("CanshowPromotionIcons"));
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Scene(1, () => Add<Image>("end icon").gameObject.AddComponent<MoreGamesForEnd>());
		Assert.Null(GameObject.Find("end icon"));

		Host.Internet = NetworkReachability.ReachableViaLocalAreaNetwork;
		// A serve callback returning null makes the download fail. CanShowPromotionBanner reads
		// NO, SwapBanners stays empty and no exception is recorded, so a failed fetch writes no
		// config keys and does not throw.
		Host.Serve(path => null);
		Scene(0, () => Add<GetLink>("GetLink"));
		Host.Frame();
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.Equal("", PlayerPrefs.GetString("SwapBanners"));
		Assert.Empty(Host.Exceptions);
	}

	/// <summary>
	/// GetLink is created offline so it downloads nothing. The prefs set by hand afterwards decide
	/// what MoreGamesBanner shows.
	/// </summary>
	[Fact]
	public void BottomBannerRotatesSwapsToAdsAndSkipsThisGame()
	{
		Host.Internet = NetworkReachability.NotReachable;
		Scene(0, () => Add<GetLink>("GetLink"));
		Host.Internet = NetworkReachability.ReachableViaLocalAreaNetwork;
		PromoServer.Start();
		PlayerPrefs.SetString("SwapBanners", "YES");
		PlayerPrefs.SetString("CanShowPromotionBanner", "YES");
		// Banner1 holds this game's own rating URL, so the click is expected to land on Banner2
		// instead.
		PlayerPrefs.SetString("Banner1StoreUrl", GetLink.myRatingUrl);
		PlayerPrefs.SetString("Banner2StoreUrl", "https://promo.example/store/banner2");
		PlayerPrefs.SetString("PortraitBottomBanner2ImageUrl", "https://promo.example/img/bottom2.png");
		GoogleMobileAdsDemoScript admob = null;
		GameObject promotion = null;
		MoreGamesBanner banner = null;
		Scene(1, () =>
		{
			admob = Add<GoogleMobileAdsDemoScript>("AdMob");
			CheckLink links = Add<CheckLink>("Check Links");
			links.moreGames = Obj("more games", 0, 0, null, false);
			links.promotionBanner = promotion = Obj("promotion banner");
			banner = Add<MoreGamesBanner>("banner", 0, 0, promotion);
			banner.bottomBannerImage = Add<Image>("bottom");
			banner.dialogBannerImage = Add<Image>("dialog");
		});
		Host.Frame();
		Host.Frame();
		Assert.Equal(2, banner.bottomBannerImage.overrideSprite.texture.width);
		banner.Clicked();
		Assert.Equal("https://promo.example/store/banner2", Host.OpenedUrl);
		// At 39.8 s the flag is still YES and by 40.1 s it is NO, so the swap to ads falls between
		// those times. The swap shows the AdMob banner and hides the promotion object. After the
		// object is reactivated and 50 more seconds pass, the flag is YES again and the ad banner
		// is off.
		Host.Run(39.8f);
		Assert.Equal("YES", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Host.Run(0.3f);
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.True(admob.bannerShown && !promotion.activeSelf);
		promotion.SetActive(true);
		Host.Run(50);
		Assert.Equal("YES", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.False(admob.bannerShown);
	}

	/// <summary>
	/// The main banner starts at y -4 and is expected at -504 after 1.1 s, which is 500 units
	/// lower. It is back at -4 1.1 s after the dialog is hidden. While the dialog is open, the Play
	/// collider listed in ButtonsToDeactivate is disabled, and hiding the dialog enables it again.
	/// </summary>
	[Fact]
	public void AdDialogSlidesTheBannerAwayAndBack()
	{
		PlayerPrefs.SetString("CanShowPromotionBanner", "YES");
		AdDialogHandler handler = null;
		BoxCollider button = null;
		GameObject dialog = null, banner = null;
		Scene(1, () =>
		{
			Add<GoogleMobileAdsDemoScript>("AdMob").bannerShown = true;
			button = Add<BoxCollider>("Play");
			DialogHandler dialogs = Add<DialogHandler>("DialogController");
			dialogs.ButtonsToDeactivate = new[] { button.gameObject };
			handler = Add<AdDialogHandler>("AdDialog");
			handler.mainBanner = banner = Obj("main banner", 0, -4);
			handler.adDialog = dialog = Obj("ad dialog", 0, 0, null, false);
			Obj("panel", 0, 0, dialog);
		});
		Host.Frame();
		handler.ShowAdDialogHelper();
		Assert.False(GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().bannerShown);
		Host.Run(1.1f);
		Assert.Equal(-504, banner.transform.position.y, 2);
		Assert.True(dialog.activeSelf && !button.enabled);
		handler.HideAdDialogHelper();
		Host.Run(0.6f);
		Assert.False(dialog.activeSelf);
		// The panel, the dialog's first child, ends at x scale 0, so it is fully shrunk within 0.6
		// s of the hide.
		Assert.Equal(0, dialog.transform.GetChild(0).localScale.x, 3);
		Assert.True(button.enabled && banner.activeSelf);
		Host.Run(1.1f);
		Assert.Equal(-4, banner.transform.position.y, 2);
	}
}
