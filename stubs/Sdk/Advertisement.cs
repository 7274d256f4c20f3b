// Stand-in for Unity Ads (UnityEngine.Advertisements): ready only when the host or a test sets
// Advertisement.ready; a video shown while ready finishes, and its result callback runs at the start
// of the next frame. Shows are printed.
using System;
using EngineHost;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		/// <summary>Host side: a video has arrived.</summary>
		public static bool ready;

		public static bool IsReady() { return ready; }
		public static bool IsReady(string placementId) { return ready; }

		public static void Show() { Show("video", null); }

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = ready ? ShowResult.Finished : ShowResult.Failed;
			Host.Ad("UnityAds show " + placementId);
			if (options != null && options.resultCallback != null) Host.Later(() => options.resultCallback(result));
		}
	}
}
