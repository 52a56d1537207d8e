// Stand-in for GoogleMobileAds.Api.AdSize (Google Mobile Ads Unity plug-in): the banner size; only
// the smart banner is used.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }
}
