// Stand-in for the ad mediation plug-in (AdMedManager): banner and interstitial calls are logged.
using System;
using UnityEngine;

public class AdMedManager : MonoBehaviour
{
	/// True while a native ad is shown.
	public static bool isNative;

	public void HideBanner()
	{
		Console.WriteLine("[Ads] HideBanner");
	}

	public void ShowInitializeAd()
	{
		Console.WriteLine("[Ads] ShowInitializeAd");
	}

	public void LoadInitializeAd()
	{
		Console.WriteLine("[Ads] LoadInitializeAd");
	}
}
