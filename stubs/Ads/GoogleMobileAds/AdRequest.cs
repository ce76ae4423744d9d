// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api.AdRequest): the ad request type.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}
}
