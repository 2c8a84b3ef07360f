/*
 * Imitates a rewarded video ad manager: caching sets a flag and raises the cache-success event at
 * once, and showing clears it and grants a fixed reward of 20. The service is reported unavailable
 * regardless.
 */
using System;
using UnityEngine;

public class MockVideoAdManager : IVideoAdManager 
{
	public event EventHandler<VideoRewardGainedEventArgs> VideoRewardGained;
	public event EventHandler VideoCacheSuccess;
	public event EventHandler VideoCacheFail;

	private bool _IsCached;

	public bool IsServiceAvailable
	{ 
		get 
		{ 
			PADebug.Log(GetHashCode(), "IsServiceAvailable");
			return false; 
		} 
	}

	public void CacheVideo()
	{
		PADebug.Log(GetHashCode(), "CacheVideo()");
		_IsCached = true;

		if (VideoCacheSuccess != null)
		{
			VideoCacheSuccess(this, null);
		}
		else
		{
			PADebug.Log(GetHashCode(), "No listeners for VideoCacheSuccess");
		}
	}

	public bool IsVideoAvailable()
	{
		PADebug.Log(GetHashCode(), "IsVideoAvailable");
		return _IsCached;
	}

	public void ShowVideo()
	{
		PADebug.Log(GetHashCode(), "ShowVideo()");
		// Cleared even with no reward listeners, so IsVideoAvailable returns false until
		// CacheVideo runs again.
		_IsCached = false;

		if(VideoRewardGained != null)
		{
			VideoRewardGained(this, new VideoRewardGainedEventArgs
			{
				RewardQuantity = GetRewardQuantity(),
			});
		}
		else
		{
			PADebug.Log(GetHashCode(), "No listeners for VideoRewardGained");
		}
	}

	public ulong GetRewardQuantity()
	{
		PADebug.Log(GetHashCode(), "GetRewardQuantity()");
		return 20U;
	}
}
