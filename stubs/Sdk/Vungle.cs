// Stand-in for the Vungle ad SDK: a video is available only when the host or a test sets
// Vungle.available; a played one starts and finishes as a completed view at the start of the next
// frame. Calls are printed.
using System;
using EngineHost;

public class AdFinishedEventArgs : EventArgs
{
	public bool IsCompletedView { get; set; }
	public double TimeWatched { get; set; }
	public double TotalDuration { get; set; }
}

public static class Vungle
{
	/// <summary>Host side: a video has arrived.</summary>
	public static bool available;

	public static event Action onAdStartedEvent;
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<bool> adPlayableEvent;

	internal static void Reset()
	{
		available = false;
		onAdStartedEvent = null;
		onAdFinishedEvent = null;
		adPlayableEvent = null;
	}

	public static void init(string androidAppId, string iosAppId, string windowsAppId)
	{
		Host.Ad("Vungle init");
		Host.Later(() => adPlayableEvent?.Invoke(available));
	}

	public static bool isAdvertAvailable() { return available; }

	public static void playAd(bool incentivized, string user, int orientation)
	{
		Host.Ad("Vungle play" + (incentivized ? " rewarded" : ""));
		if (!available) return;
		Host.Later(() =>
		{
			onAdStartedEvent?.Invoke();
			onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = true, TimeWatched = 15, TotalDuration = 15 });
		});
	}
}
