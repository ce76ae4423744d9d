// Stand-in for the in-app billing plug-in's manager (IAPManager): the purchase-confirmed event.
using System;

public static class IAPManager
{
	/// Raised with the product id when a purchase is paid.
	public static event Action<string> _onInAppOK;
}
