// Stands in for the Google Mobile Ads SDK (GoogleMobileAds.Api), what GoogleMobileAdsDemoScript
// calls: a rewarded video that loads at once when the device is online and reports the reward when shown, and an
// interstitial that loads at once and prints when shown.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            loaded = UnityEngine.Engine.Online;
            if (loaded && OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            UnityEngine.Debug.Log("Ads: rewarded video shown");
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { loaded = true; }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            UnityEngine.Debug.Log("Ads: interstitial shown");
        }
    }
}
