/*
 * Banner placement, either Top or Bottom, and a gender value whose default at 0 is Unknown.
 */
namespace GoogleMobileAds.Api {
    public enum AdPosition {
        Top,
        Bottom,
    };

    public enum Gender {
        Unknown,
        Male,
        Female
    }
}
