/*
 * Event data carrying the message for an ad that failed to load.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public String Message { get; set; }
    }
}
