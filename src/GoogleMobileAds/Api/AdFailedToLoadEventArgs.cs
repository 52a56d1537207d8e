/*
 * Event data for a failed ad load, carrying the failure message text.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs()
            : base()
        {

        }

        public string Message { get; set; }
    }
}
