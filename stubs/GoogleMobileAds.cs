// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): it contacts nothing, logs what is
// asked and keeps the banner's state.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("MobileAds.Initialize " + appId);
    }

    public class AdSize
    {
        readonly int width, height;

        AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public static readonly AdSize Banner = new AdSize(320, 50);

        public override string ToString() => width + "x" + height;
    }

    public enum AdPosition { Top }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdOpening;
        public bool loaded { get; private set; }
        public bool hidden { get; private set; }
        public bool destroyed { get; private set; }

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) =>
            Debug.Log($"BannerView {adUnitId} {adSize} {position}");

        /// <summary>
        /// LoadAd marks the banner loaded at once and raises no load or failure events, unlike the
        /// SDK, which requests an ad over the network.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Debug.Log("BannerView.LoadAd");
        }

        public void Hide()
        {
            hidden = true;
            Debug.Log("BannerView.Hide");
        }

        public void Destroy()
        {
            destroyed = true;
            Debug.Log("BannerView.Destroy");
        }

        /// <summary>The player taps the banner: the ad opens.</summary>
        public void Open() => OnAdOpening?.Invoke(this, EventArgs.Empty);
    }
}
