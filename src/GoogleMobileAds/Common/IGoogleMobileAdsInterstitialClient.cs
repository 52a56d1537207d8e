/*
 * Contract for platform interstitial code: create from a unit id, load a request, query IsLoaded,
 * show, destroy.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IGoogleMobileAdsInterstitialClient
	{
		object GetInterstitial();

		void CreateInterstitialAd(string adUnitId);

		void LoadAd(AdRequest request);

		bool IsLoaded();

		void ShowInterstitial();

		void DestroyInterstitial();
	}
}
