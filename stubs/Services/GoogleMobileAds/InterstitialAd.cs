// Stand-in for the Google Mobile Ads interstitial (an ad service, not rebuilt): a load answers on the next frame; Show opens and closes at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly string adUnitId;
        private bool loading;
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("[ads] interstitial " + adUnitId + ": load asked, answered next frame");
            if (loading)
            {
                return;
            }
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
                Debug.Log("[ads] interstitial " + adUnitId + ": show asked but no ad is loaded");
                return;
            }
            loaded = false;
            Debug.Log("[ads] interstitial " + adUnitId + ": opened");
            if (OnAdOpening != null)
            {
                OnAdOpening(this, EventArgs.Empty);
            }
            Debug.Log("[ads] interstitial " + adUnitId + ": closed");
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        public void Destroy()
        {
            EngineHost.BeforeFrame -= AnswerLoad;
            loading = false;
            loaded = false;
            Debug.Log("[ads] interstitial " + adUnitId + ": destroyed");
        }

        private void AnswerLoad()
        {
            EngineHost.BeforeFrame -= AnswerLoad;
            loading = false;
            loaded = AdServiceStandIn.Fill;
            if (loaded)
            {
                Debug.Log("[ads] interstitial " + adUnitId + ": loaded");
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            }
            else
            {
                Debug.Log("[ads] interstitial " + adUnitId + ": failed to load (No fill)");
                if (OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                }
            }
        }
    }
}
