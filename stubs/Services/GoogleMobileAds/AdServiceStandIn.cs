// Stand-in switch for the Google Mobile Ads service (not rebuilt): whether ad loads fill or fail.
namespace GoogleMobileAds.Api
{
    public static class AdServiceStandIn
    {
        // True: every load answers "loaded" on the next frame; false: it answers "No fill".
        public static bool Fill = true;
    }
}
