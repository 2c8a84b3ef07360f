using System;

/// <summary>
/// Raised when a rewarded video has been watched; RewardQuantity is the number of gems won.
/// </summary>
public class VideoRewardGainedEventArgs : EventArgs
{
	public ulong RewardQuantity;
}
