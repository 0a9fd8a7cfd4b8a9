/*
 * Ad API gender values: Unknown at 0, Male at 1, Female at 2.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
