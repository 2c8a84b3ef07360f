// Stand-in for the Google Mobile Ads interstitial (an ad service, not rebuilt): a load answers on the next frame; Show opens and closes at once.
using System;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd : LoadableAd
    {
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId) : base("interstitial", adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            if (!TakeLoadedAd())
            {
                return;
            }
            if (OnAdOpening != null)
            {
                OnAdOpening(this, EventArgs.Empty);
            }
            Log("closed");
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }
    }
}
