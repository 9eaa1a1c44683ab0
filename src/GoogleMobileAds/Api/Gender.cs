/*
 * Numbered gender values, with zero meaning Unknown, then Male and Female.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
