// Stand-in for the Google Mobile Ads plug-in: only the members that src/adMobManager.cs calls.
// No ad network is reached; loading and destroying an ad are told through Debug.Log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

        public class Builder
        {
            AdRequest request = new AdRequest();

            public Builder AddExtra(string key, string value)
            {
                request.Extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                return request;
            }
        }
    }

    public class InterstitialAd
    {
        string adUnitId;

        // Nothing here raises it: the ads are shown through the native class.
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("LoadAd " + adUnitId + " " + string.Join(" ", request.Extras.Select(extra => extra.Key + "=" + extra.Value)));
        }

        public void Destroy()
        {
            Debug.Log("Destroy " + adUnitId);
        }
    }
}
