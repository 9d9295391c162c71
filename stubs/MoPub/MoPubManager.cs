// Stand-in for the MoPub Unity SDK 5.x's callbacks: the events the SDK raises, as static C# events.
using System;
using System.Collections.Generic;

public static class MoPubManager
{
    public static event Action OnSdkInitializedEvent;
    // New status, and whether personal info may be collected.
    public static event Action<MoPubBase.Consent.Status, bool> OnConsentStatusChangedEvent;

    // Ad unit id.
    public static event Action<string> OnInterstitialLoadedEvent;
    // Error text.
    public static event Action<string> OnInterstitialFailedEvent;
    // Ad unit id.
    public static event Action<string> OnInterstitialDismissedEvent;

    // Ad unit id.
    public static event Action<string> OnRewardedVideoLoadedEvent;
    // Ad unit id and the rewards it offers.
    public static event Action<string, List<MoPubBase.Reward>> OnRewardedVideoAvailableRewardsEvent;
    // Error text.
    public static event Action<string> OnRewardedVideoFailedEvent;
    // Ad unit id, reward label, reward amount.
    public static event Action<string, string, float> OnRewardedVideoReceivedRewardEvent;
    // Ad unit id.
    public static event Action<string> OnRewardedVideoClosedEvent;

    internal static void SdkInitialized() => OnSdkInitializedEvent?.Invoke();
    internal static void ConsentStatusChanged(MoPubBase.Consent.Status status, bool canCollect) => OnConsentStatusChangedEvent?.Invoke(status, canCollect);
    internal static void InterstitialLoaded(string adUnitId) => OnInterstitialLoadedEvent?.Invoke(adUnitId);
    internal static void InterstitialFailed(string error) => OnInterstitialFailedEvent?.Invoke(error);
    internal static void InterstitialDismissed(string adUnitId) => OnInterstitialDismissedEvent?.Invoke(adUnitId);
    internal static void RewardedVideoLoaded(string adUnitId, List<MoPubBase.Reward> rewards)
    {
        OnRewardedVideoAvailableRewardsEvent?.Invoke(adUnitId, rewards);
        OnRewardedVideoLoadedEvent?.Invoke(adUnitId);
    }
    internal static void RewardedVideoFailed(string error) => OnRewardedVideoFailedEvent?.Invoke(error);
    internal static void RewardedVideoReceivedReward(string adUnitId, string label, float amount) => OnRewardedVideoReceivedRewardEvent?.Invoke(adUnitId, label, amount);
    internal static void RewardedVideoClosed(string adUnitId) => OnRewardedVideoClosedEvent?.Invoke(adUnitId);
}
