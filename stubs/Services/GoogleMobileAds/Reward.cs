// Stand-in for the Google Mobile Ads video reward (an ad service, not rebuilt).
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
    }
}
