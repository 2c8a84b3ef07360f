// Stand-in for the Google Mobile Ads banner size (an ad service, not rebuilt): only SmartBanner.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();

        private AdSize()
        {
        }
    }
}
