using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ads: one rewarded video and one interstitial, kept across scenes. Callers set
/// rewardEvent before ShowRewardBasedVideo; it runs once when the reward is earned, then is
/// cleared. The SDK may report on another thread, so its callbacks only set flags and Update acts
/// on them; Update also runs while Time.timeScale is 0.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    public RewardBasedVideoAd rewardBasedVideo;
    InterstitialAd interstitial;

    public Action rewardEvent;
    // True while a rewarded video is loaded and not yet shown.
    public bool RewardedAds_flag;

    volatile bool rewarded_flag, closed_flag;

    string rewardedAdUnitId = "zombie-rewarded-video";
    string interstitialAdUnitId = "zombie-interstitial";

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        RequestRewardBasedVideo();
        RequestInterstitial();
    }

    void Update()
    {
        if (rewarded_flag)
        {
            rewarded_flag = false;
            Action reward = rewardEvent;
            rewardEvent = null;
            if (reward != null)
                reward();
        }
        if (closed_flag)
        {
            closed_flag = false;
            RequestRewardBasedVideo();
        }
    }

    public void RequestRewardBasedVideo()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedAdUnitId);
    }

    public void ShowRewardBasedVideo(int id)
    {
        if (rewardBasedVideo.IsLoaded())
        {
            RewardedAds_flag = false;
            rewardBasedVideo.Show();
        }
        else
        {
            print("Reward based video ad is not ready yet");
        }
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialAdUnitId);
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }

    void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        RewardedAds_flag = true;
    }

    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        rewarded_flag = true;
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        closed_flag = true;
    }
}
