// Stand-in for the Google Mobile Ads rewarded video (an ad service, not rebuilt): a load answers on the next frame; Show plays it and rewards at once.
using System;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd : LoadableAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded;

        private RewardBasedVideoAd() : base("video", null)
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            Load();
        }

        public void Show()
        {
            if (!TakeLoadedAd())
            {
                return;
            }
            Log("rewarded");
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, new Reward());
            }
        }
    }
}
