// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api.AdSize): the banner size type.
namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}
}
