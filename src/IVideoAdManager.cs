using System;

/// <summary>
/// Video ad manager interface.
/// </summary>
public interface IVideoAdManager
{
    /// <summary>
    /// Only the reward event carries data, in VideoRewardGainedEventArgs.
    /// </summary>
    event EventHandler<VideoRewardGainedEventArgs> VideoRewardGained;
    /// <summary>
    /// CacheVideo returns void, so its result is reported only through these two events.
    /// </summary>
    event EventHandler VideoCacheSuccess;
    event EventHandler VideoCacheFail;

    /// <summary>
    /// Indicates whether service can be used successfully
    /// </summary>
    bool IsServiceAvailable { get; }

    /// <summary>
    /// Indicates whether a video is available.
    /// </summary>
    bool IsVideoAvailable();      

    /// <summary>
    /// Caches the video.
    /// </summary>
    void CacheVideo();

    /// <summary>
    /// Shows the video if available.
    /// </summary>
    void ShowVideo();

    /// <summary>
    /// Gets the reward quantity.
    /// </summary>
    /// <returns>The reward quantity.</returns>
    ulong GetRewardQuantity();
}
