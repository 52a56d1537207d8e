// Stand-in for GoogleMobileAds.Api.AdRequest and AdRequest.Builder (Google Mobile Ads Unity plug-in):
// the targeting of an ad request, which the stand-in ad network only logs.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private readonly string targeting;

        private AdRequest(string targeting)
        {
            this.targeting = targeting;
        }

        public override string ToString()
        {
            return targeting;
        }

        public class Builder
        {
            private readonly List<string> targeting = new List<string>();

            public Builder SetGender(Gender gender)
            {
                targeting.Add("gender=" + gender);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                targeting.Add("keyword=" + keyword);
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                targeting.Add(key + "=" + value);
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest(string.Join(" ", targeting));
            }
        }
    }
}
