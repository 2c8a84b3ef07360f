using System;

/// <summary>
/// Interstitial ad manager interface.
/// </summary>
public interface IInterstitialAdManager
{
    /// <summary>
    /// Show failure, successful show and dismissal are separate events, so a subscriber needing
    /// every outcome must attach to all three.
    /// </summary>
    event EventHandler InterstitialShowFail;
    event EventHandler InterstitialShowSuccess;
    event EventHandler InterstitialDismissed;

    /// <summary>
    /// Transitions required between ad show
    /// </summary>
    int TransitionsRequiredBetweenShows { get; }

    /// <summary>
    /// Indicates whether service can be used successfully
    /// </summary>
    bool IsServiceAvailable { get; }

    /// <summary>
    /// Caches the interstitial ad
    /// </summary>
    void CacheInterstitial();

    /// <summary>
    /// Shows the interstitial ad if allowed.
    /// </summary>
    void ShowInterstitial();
}
