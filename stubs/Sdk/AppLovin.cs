// Stand-in for the AppLovin ad SDK: one interstitial, preloaded only when the host or a test sets
// AppLovin.preloaded; requests and shows are printed.
using EngineHost;

public static class AppLovin
{
	/// <summary>Host side: an interstitial has arrived.</summary>
	public static bool preloaded;

	public static bool HasPreloadedInterstitial() { return preloaded; }

	public static void PreloadInterstitial() { Host.Ad("AppLovin preload"); }

	public static void ShowInterstitial()
	{
		preloaded = false;
		Host.Ad("AppLovin show");
	}
}
