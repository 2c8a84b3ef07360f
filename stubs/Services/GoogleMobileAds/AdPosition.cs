// Stand-in for the Google Mobile Ads banner position (an ad service, not rebuilt).
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom
    }
}
