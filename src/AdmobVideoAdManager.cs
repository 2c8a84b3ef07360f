/*
 * Wraps the Google Mobile Ads rewarded video singleton behind IVideoAdManager. CacheVideo starts a
 * load, and the SDK's load, failure and reward callbacks clear the caching flag and pass the
 * outcome on through this class's events. ShowVideo plays a loaded ad or starts caching instead.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdmobVideoAdManager : IVideoAdManager
{
	#region Instance and Constructor
	public AdmobVideoAdManager()
	{

	}
	#endregion

	#region Public Members
	public bool IsServiceAvailable { get { return true; } }

	void _VideoAdUnit_OnAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
		_IsCaching = false;

		if (VideoCacheFail != null)
		{
			VideoCacheFail(this, null);
		}
	}

	void _VideoAdUnit_OnAdLoaded (object sender, EventArgs e)
	{
		_IsCaching = false;

		if (VideoCacheSuccess != null)
		{
			VideoCacheSuccess(this, null);
		}
	}

	void _VideoAdUnit_OnAdRewarded (object sender, Reward e)
	{
		if (VideoRewardGained != null)
		{
			// The quantity always comes from GetRewardQuantity (3), not from the SDK's Reward
			// argument.
			VideoRewardGained(this, new VideoRewardGainedEventArgs() { RewardQuantity = GetRewardQuantity() });
		}
	}

	public void CacheVideo()
	{
		// Blocks a second request while one is pending or an ad is ready; only the load or failure
		// callback clears the flag.
		if (_IsCaching || VideoAdUnit.IsLoaded()) return;

		_IsCaching = true;
		AdRequest aRequest = new AdRequest.Builder().Build();
		VideoAdUnit.LoadAd(aRequest, AndroidVideoAdUnitId);
	}

	public ulong GetRewardQuantity()
	{
		return 3;
	}

	public bool IsVideoAvailable()
	{
		return VideoAdUnit.IsLoaded();
	}

	public void ShowVideo()
	{
		if (VideoAdUnit.IsLoaded())
		{
			VideoAdUnit.Show();
		}
		else
		{
			// With nothing loaded this only starts a load; showing needs another call after
			// VideoCacheSuccess.
			CacheVideo();
		}
	}

	public event EventHandler VideoCacheFail;
	public event EventHandler VideoCacheSuccess;
	public event EventHandler<VideoRewardGainedEventArgs> VideoRewardGained;
	#endregion

	#region Private Members
	const string AndroidVideoAdUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

	RewardBasedVideoAd _VideoAdUnit;
	RewardBasedVideoAd VideoAdUnit
	{
		get
		{
			// Handlers are attached only on first access, while the field is still null, so they
			// are never attached twice.
			if (_VideoAdUnit == null)
			{
				_VideoAdUnit = RewardBasedVideoAd.Instance;
				
				_VideoAdUnit.OnAdRewarded += _VideoAdUnit_OnAdRewarded;
				_VideoAdUnit.OnAdLoaded += _VideoAdUnit_OnAdLoaded;
				_VideoAdUnit.OnAdFailedToLoad += _VideoAdUnit_OnAdFailedToLoad;
			}

			return _VideoAdUnit;
		}
	}
	bool _IsCaching;
	#endregion
}
