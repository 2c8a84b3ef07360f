// Stand-in for the Google Mobile Ads rewarded video (an ad service, not rebuilt): a load answers on the next frame; Show opens, rewards and closes at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

        private string adUnitId;
        private bool loading;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;

        private RewardBasedVideoAd()
        {
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("[ads] video " + adUnitId + ": load asked, answered next frame");
            if (loading)
            {
                return;
            }
            this.adUnitId = adUnitId;
            loading = true;
            EngineHost.BeforeFrame += AnswerLoad;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                Debug.Log("[ads] video " + adUnitId + ": show asked but no ad is loaded");
                return;
            }
            loaded = false;
            Debug.Log("[ads] video " + adUnitId + ": opened");
            if (OnAdOpening != null)
            {
                OnAdOpening(this, EventArgs.Empty);
            }
            Reward reward = new Reward { Type = "gems", Amount = 1 };
            Debug.Log("[ads] video " + adUnitId + ": rewarded " + reward.Amount + " " + reward.Type);
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, reward);
            }
            Debug.Log("[ads] video " + adUnitId + ": closed");
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        private void AnswerLoad()
        {
            EngineHost.BeforeFrame -= AnswerLoad;
            loading = false;
            loaded = AdServiceStandIn.Fill;
            if (loaded)
            {
                Debug.Log("[ads] video " + adUnitId + ": loaded");
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            }
            else
            {
                Debug.Log("[ads] video " + adUnitId + ": failed to load (No fill)");
                if (OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                }
            }
        }
    }
}
