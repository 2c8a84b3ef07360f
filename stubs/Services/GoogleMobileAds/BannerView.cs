// Stand-in for the Google Mobile Ads banner (an ad service, not rebuilt): a load answers on the next frame; nothing is drawn.
namespace GoogleMobileAds.Api
{
    public class BannerView : LoadableAd
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner", adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }
    }
}
