// Stand-in for GoogleMobileAds.Api.InterstitialAd (Google Mobile Ads Unity plug-in): hands each call
// on to the stand-in client, which raises AdLoaded or AdFailedToLoad when an ad is loaded.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd
    {
        private readonly IGoogleMobileAdsInterstitialClient client;

        public event EventHandler<EventArgs> AdLoaded = delegate { };
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad = delegate { };

        public InterstitialAd(string adUnitId)
        {
            client = new AdClientStandIn("interstitial", () => AdLoaded(this, EventArgs.Empty),
                message => AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message }));
            client.CreateInterstitialAd(adUnitId);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        public void Destroy()
        {
            client.DestroyInterstitial();
        }
    }
}
