// Stand-in for the native ad plug-in (AdPlugin): closing the native ad is logged.
using System;

public static class AdPlugin
{
	public static void CloseNativeAd()
	{
		Console.WriteLine("[Ads] CloseNativeAd");
	}
}
