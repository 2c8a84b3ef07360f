/*
 * Imitates an interstitial ad manager with no ad service: caching only logs, and each show
 * synchronously raises the success event and then the dismissed event, so listeners see a full
 * open-and-close cycle at once.
 */
using System;
using UnityEngine;

public class MockInterstitialManager : IInterstitialAdManager
{
	/// <summary>
	/// Two transitions between shows, against eight in the AdMob manager, so the mock shows more
	/// often.
	/// </summary>
	public int TransitionsRequiredBetweenShows { get { return 2; } }

	public event EventHandler InterstitialDismissed;
	public event EventHandler InterstitialShowFail;
	public event EventHandler InterstitialShowSuccess;

	bool IInterstitialAdManager.IsServiceAvailable { get { return true; } }

    public void CacheInterstitial()
    {
        PADebug.Log("Caching Interstitial");
    }


	public void ShowInterstitial()
	{
			
        PADebug.Log("Showing Interstitial");
		if (InterstitialShowSuccess != null)
		{
            PADebug.Log("InterstitialShowSuccess");
			InterstitialShowSuccess(this,null);
		}

		if (InterstitialDismissed != null)
		{
            PADebug.Log("InterstitialDismissed");
			InterstitialDismissed(this,null);
		}
	}
}
