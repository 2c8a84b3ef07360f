using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Provides an interstitial ad manager which uses AdMob in order to provide interstitial ads.
/// </summary>
public class AdmobInterstitialAdManager : IInterstitialAdManager
{
	private const string AndroidInterstitialKey = "ADMOB_INTERSTITIAL_AD_UNIT_ID";

	/// <summary>
	/// Will be triggered when the interstitial is closed by the user.
	/// </summary>
	public event EventHandler InterstitialDismissed;

	/// <summary>
	/// Will be triggered when an interstitial ad fails to load.
	/// This event occurs at cache time.
	/// </summary>
	public event EventHandler InterstitialShowFail;

	/// <summary>
	/// Will be triggered when an interstitial ad is opened on screen.
	/// </summary>
	public event EventHandler InterstitialShowSuccess;

	/// <summary>
	/// How many scene (including animations) changes must occur before the
	/// ShowInterstitial method will work?
	/// </summary>
	public int TransitionsRequiredBetweenShows { get { return 8; } }

	private InterstitialAd _AdmobInterstitial;

	// Whether the interstitial has been requested to be shown.
	// If so, we should immediately display it once it's loaded.
	private bool _ShouldShowAdvertOnCache;

	private bool _IsCaching;

	public bool IsServiceAvailable
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Access the Admob Interstitial.
	/// Attention: This starts up the Admob Plugin if it's not already.
	/// </summary>
	public InterstitialAd AdmobInterstitial
	{
		get
		{
			InitIfRequired();
			return _AdmobInterstitial;
		}
	}

	/// <summary>
	/// Caches an interstitial ad for showing to the user immediately when required
	/// after successfully loading.
	/// </summary>
	public void CacheInterstitial()
	{
		// Skips while a load is in flight or an ad is ready, so repeated calls issue at most one
		// request. The getter also creates the ad object on first use.
		if (_IsCaching || AdmobInterstitial.IsLoaded())
		{
			return;
		}

		// Load the interstitial with the request.
		AdRequest request = new AdRequest.Builder().Build();
		AdmobInterstitial.LoadAd(request);
		_IsCaching = true;
	}

	/// <summary>
	/// Shows the preloaded interstitial.
	/// If the interstitial is not already loaded, it is loaded first
	/// and shown as soon as loading succeeds.
	/// </summary>
	public void ShowInterstitial()
	{
		if (AdmobInterstitial.IsLoaded())
		{
			AdmobInterstitial.Show();
		}
		else
		{
			// Remembered so OnAdLoaded shows the ad. CancelShowInterstitial or a failed load
			// clears it.
			_ShouldShowAdvertOnCache = true;
			CacheInterstitial();
		}
	}

	/// <summary>
	/// Cancels the 'ShowInterstitial' functionality of the manager.
	/// </summary>
	public void CancelShowInterstitial()
	{
		_ShouldShowAdvertOnCache = false;
	}

	/// <summary>
	/// Creates the ad and hooks its events once; later calls return early so handlers are never
	/// attached twice.
	/// </summary>
	private void InitIfRequired()
	{
		if (_AdmobInterstitial != null)
		{
			return;
		}

		_AdmobInterstitial = new InterstitialAd(AndroidInterstitialKey);
		_AdmobInterstitial.OnAdClosed += _AdmobInterstitial_OnAdClosed;
		_AdmobInterstitial.OnAdLoaded += _AdmobInterstitial_OnAdLoaded;
		_AdmobInterstitial.OnAdFailedToLoad += _AdmobInterstitial_OnAdFailedToLoad;
		_AdmobInterstitial.OnAdOpening += _AdmobInterstitial_OnAdOpening;
	}

	private void _AdmobInterstitial_OnAdOpening(object sender, EventArgs e)
	{
		if (InterstitialShowSuccess != null)
		{
			InterstitialShowSuccess(this,null);
		}
	}

	private void _AdmobInterstitial_OnAdClosed(object sender, EventArgs e)
	{
		if (InterstitialDismissed != null)
		{
			InterstitialDismissed(this,null);
		}
	}

	private void _AdmobInterstitial_OnAdLoaded(object sender, EventArgs e)
	{
		_IsCaching = false;
		if (_ShouldShowAdvertOnCache)
		{
			// Cleared before showing, so one ShowInterstitial request shows at most one ad.
			_ShouldShowAdvertOnCache = false;
			AdmobInterstitial.Show();
		}
	}

	/// <summary>
	/// A failed load drops any pending show and lets CacheInterstitial request again. Callers hear
	/// it as InterstitialShowFail because nothing was shown.
	/// </summary>
	private void _AdmobInterstitial_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
	{
		_ShouldShowAdvertOnCache = false;
		_IsCaching = false;
		if (InterstitialShowFail != null)
		{
			InterstitialShowFail(this,null);
		}
	}
}
