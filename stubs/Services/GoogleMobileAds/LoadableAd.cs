// Stand-in part shared by the Google Mobile Ads banner, interstitial and rewarded video (an ad service, not rebuilt): a load never answers inside LoadAd but on the next frame, filled unless AdServiceStandIn.Fill is false.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public abstract class LoadableAd
    {
        private readonly string kind;
        private bool loading;
        private bool loaded;

        protected string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected LoadableAd(string kind, string adUnitId)
        {
            this.kind = kind;
            this.adUnitId = adUnitId;
        }

        protected void Load()
        {
            Log("load asked, answered next frame");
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

        /// <summary>
        /// Uses up the loaded ad for a show; false, and nothing shown, when none is loaded.
        /// </summary>
        protected bool TakeLoadedAd()
        {
            if (!loaded)
            {
                Log("show asked but no ad is loaded");
                return false;
            }
            loaded = false;
            Log("opened");
            return true;
        }

        protected void Log(string what)
        {
            Debug.Log("[ads] " + kind + " " + adUnitId + ": " + what);
        }

        private void AnswerLoad()
        {
            EngineHost.BeforeFrame -= AnswerLoad;
            loading = false;
            loaded = AdServiceStandIn.Fill;
            if (loaded)
            {
                Log("loaded");
                if (OnAdLoaded != null)
                {
                    OnAdLoaded(this, EventArgs.Empty);
                }
            }
            else
            {
                Log("failed to load (No fill)");
                if (OnAdFailedToLoad != null)
                {
                    OnAdFailedToLoad(this, new AdFailedToLoadEventArgs());
                }
            }
        }
    }
}
