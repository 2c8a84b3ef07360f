// Stand-in for the Google Mobile Ads banner (an ad service, not rebuilt): a load answers on the next frame; nothing is drawn.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly string adUnitId;
        private bool loading;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("[ads] banner " + adUnitId + ": load asked, answered next frame");
            if (loading)
            {
                return;
            }
            loading = true;
            EngineHost.BeforeFrame += AnswerLoad;
        }

        public void Show()
        {
            Debug.Log("[ads] banner " + adUnitId + ": shown");
        }

        public void Hide()
        {
            Debug.Log("[ads] banner " + adUnitId + ": hidden");
        }

        public void Destroy()
        {
            EngineHost.BeforeFrame -= AnswerLoad;
            loading = false;
            Debug.Log("[ads] banner " + adUnitId + ": destroyed");
        }

        private void AnswerLoad()
        {
            EngineHost.BeforeFrame -= AnswerLoad;
            loading = false;
            if (AdServiceStandIn.Fill)
            {
                Debug.Log("[ads] banner " + adUnitId + ": loaded");
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            }
            else
            {
                Debug.Log("[ads] banner " + adUnitId + ": failed to load (No fill)");
                if (OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "No fill" });
                }
            }
        }
    }
}
