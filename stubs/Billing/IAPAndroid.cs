// Stand-in for the Android in-app billing plug-in (IAPAndroid): no purchase is ever paid.
using System;

public static class IAPAndroid
{
	/// Asks to buy a product; the answer is always "not paid" and nothing is granted.
	public static void buyItem(string productId)
	{
		Console.WriteLine("[Billing] buyItem " + productId + ": not paid");
	}
}
