// Stand-in for the Chartboost ad SDK (ChartboostSDK): interstitials by location. Nothing is cached
// until the host or a test adds the location to Chartboost.cached; requests and shows are printed.
using System.Collections.Generic;
using EngineHost;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation MainMenuStart = new CBLocation("MainMenuStart");
		public static readonly CBLocation MainMenuEnd = new CBLocation("MainMenuEnd");
		public static readonly CBLocation Static = new CBLocation("Static");
		public static readonly CBLocation GameLoopEnd = new CBLocation("GameLoopEnd");

		readonly string text;

		CBLocation(string text) { this.text = text; }

		public override string ToString() { return text; }
	}

	public static class Chartboost
	{
		/// <summary>Host side: the locations whose interstitial has arrived.</summary>
		public static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void cacheInterstitial(CBLocation location) { Host.Ad("Chartboost cache " + location); }

		public static void showInterstitial(CBLocation location)
		{
			cached.Remove(location);
			Host.Ad("Chartboost show " + location);
		}
	}
}
