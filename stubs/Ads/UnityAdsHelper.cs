// Stand-in for the Unity Ads helper plug-in (UnityAdsHelper): a video ad is always ready and finishes on a later frame.
using System;

public static class UnityAdsHelper
{
	/// An ad result; OnAction runs when it happens.
	public class ADEvent
	{
		public event Action OnAction;

		internal void fire()
		{
			if (OnAction != null) OnAction();
		}
	}

	public static readonly ADEvent OnADFinished = new ADEvent();
	public static readonly ADEvent OnADFailed = new ADEvent();

	/// An ad of the zone (null: the default zone) can be shown.
	public static bool isReady(string zone)
	{
		return true;
	}

	/// Shows the ad; it is watched to the end and OnADFinished fires on a later frame.
	public static void ShowAd(string zone, bool isRewarded)
	{
		Console.WriteLine("[Ads] ShowAd " + (zone ?? "default"));
		UnityEngine.EngineHost.nextFrame(OnADFinished.fire);
	}
}
