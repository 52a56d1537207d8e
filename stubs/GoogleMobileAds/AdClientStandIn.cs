// Stand-in for the Google Mobile Ads platform clients (the plug-in's Android/iOS bridges behind
// src's IGoogleMobileAdsBannerClient and IGoogleMobileAdsInterstitialClient) and the ad network:
// it serves a blank placeholder ad. LoadAd reports "loaded", or "failed" when the ad unit id is
// empty; Show and Hide only log.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal class AdClientStandIn : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly string kind;
        private readonly Action loaded;
        private readonly Action<string> failed;
        private string adUnitId;
        private bool isLoaded;

        public AdClientStandIn(string kind, Action loaded, Action<string> failed)
        {
            this.kind = kind;
            this.loaded = loaded;
            this.failed = failed;
        }

        public object GetBannerView()
        {
            return this;
        }

        public object GetInterstitial()
        {
            return this;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("ads: " + kind + " created at " + position);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("ads: " + kind + " requested " + adUnitId + " " + request);
            if (string.IsNullOrEmpty(adUnitId))
            {
                failed("No ad unit id");
                return;
            }
            isLoaded = true;
            loaded();
        }

        public bool IsLoaded()
        {
            return isLoaded;
        }

        public void ShowBannerView()
        {
            Debug.Log("ads: " + kind + " shown");
        }

        public void HideBannerView()
        {
            Debug.Log("ads: " + kind + " hidden");
        }

        public void ShowInterstitial()
        {
            Debug.Log("ads: " + kind + " shown");
        }

        public void DestroyBannerView()
        {
            Debug.Log("ads: " + kind + " destroyed");
        }

        public void DestroyInterstitial()
        {
            Debug.Log("ads: " + kind + " destroyed");
        }
    }
}
