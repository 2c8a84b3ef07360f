// Stand-in for the Google Mobile Ads load failure arguments (an ad service, not rebuilt).
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }
}
