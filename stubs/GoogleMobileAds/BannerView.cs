// Stand-in for GoogleMobileAds.Api.BannerView (Google Mobile Ads Unity plug-in): hands each call on
// to the stand-in client, which raises AdLoaded or AdFailedToLoad when an ad is loaded.
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class BannerView
    {
        private readonly IGoogleMobileAdsBannerClient client;

        public event EventHandler<EventArgs> AdLoaded = delegate { };
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad = delegate { };
        public event EventHandler<EventArgs> AdOpened = delegate { };
        public event EventHandler<EventArgs> AdClosing = delegate { };
        public event EventHandler<EventArgs> AdClosed = delegate { };
        public event EventHandler<EventArgs> AdLeftApplication = delegate { };

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new AdClientStandIn("banner", () => AdLoaded(this, EventArgs.Empty),
                message => AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = message }));
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }
    }
}
