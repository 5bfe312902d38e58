// Stand-in for the Google Mobile Ads plugin (an ad service, not rebuilt): a requested ad loads at once.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public readonly Dictionary<string, string> extras = new();
        public override string ToString() => $"non-personalised: {extras.GetValueOrDefault("npa") == "1"}";

        public class Builder : AdRequest
        {
            public Builder AddExtra(string key, string value) { extras[key] = value; return this; }
            public AdRequest Build() => this;
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;
        private AdRequest request;
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => this.request = request;
        public bool IsLoaded() => request != null;
        public void Show() => Console.WriteLine($"Interstitial {adUnitId} shown, {request}");
        public void Destroy() => request = null;
    }

    public class BannerView
    {
        public void Destroy() { }
    }

    public class Reward
    {
    }

    public class RewardBasedVideoAd
    {
        public static readonly RewardBasedVideoAd Instance = new();
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        private AdRequest request;
        public void LoadAd(AdRequest request, string adUnitId) => this.request = request;
        public bool IsLoaded() => request != null;

        /// <summary>
        /// Raises the reward and then the close event synchronously inside Show, whereas the real
        /// plugin raises them later, after the video is watched and dismissed.
        /// </summary>
        public void Show()
        {
            Console.WriteLine($"Rewarded video shown, {request}");
            request = null;
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
