// Stand-in for the MoPub Unity SDK 5.x's MoPubAndroid: ads load at once (GAME_MOPUB_FILL=0: no fill), consent is kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPubAndroid
{
    const string ConsentKey = "MoPubConsentStatus";
    static bool initialized;
    static readonly HashSet<string> loaded = new HashSet<string>();
    static readonly MoPubBase.Reward reward = new MoPubBase.Reward { Label = "reward", Amount = 1 };

    public static MoPubBase.Consent.Status CurrentConsentStatus => (MoPubBase.Consent.Status)PlayerPrefs.GetInt(ConsentKey, (int)MoPubBase.Consent.Status.Unknown);
    public static bool CanCollectPersonalInfo => CurrentConsentStatus != MoPubBase.Consent.Status.ExplicitNo;
    /// <summary>
    /// Fixed here: the consent dialog is never due and GDPR never applies, whereas the SDK gets
    /// both from its native layer, where IsGdprApplicable can be null until known.
    /// </summary>
    public static bool ShouldShowConsentDialog => false;
    public static bool? IsGdprApplicable => false;

    static bool Fill => Environment.GetEnvironmentVariable("GAME_MOPUB_FILL") != "0";

    public static void InitializeSdk(MoPubBase.SdkConfiguration config)
    {
        Debug.Log("[MoPub] initialize sdk " + config.AdUnitId + " (" + string.Join(", ", config.NetworksToInit ?? new MoPubBase.RewardedNetwork[0]) + ")");
        initialized = true;
        MoPubManager.SdkInitialized();
    }

    public static void LoadInterstitialPluginsForAdUnits(string[] adUnitIds)
    {
        Debug.Log("[MoPub] interstitial units " + string.Join(", ", adUnitIds));
    }

    public static void LoadRewardedVideoPluginsForAdUnits(string[] adUnitIds)
    {
        Debug.Log("[MoPub] rewarded video units " + string.Join(", ", adUnitIds));
    }

    /// <summary>Personal info may no longer be collected; the choice is kept across runs.</summary>
    public static void RevokeConsent()
    {
        Debug.Log("[MoPub] revoke consent");
        PlayerPrefs.SetInt(ConsentKey, (int)MoPubBase.Consent.Status.ExplicitNo);
        MoPubManager.ConsentStatusChanged(CurrentConsentStatus, CanCollectPersonalInfo);
    }

    public static void RequestInterstitialAd(string adUnitId)
    {
        string error = Request("interstitial", adUnitId);
        if (error != null)
            MoPubManager.InterstitialFailed(error);
        else
            MoPubManager.InterstitialLoaded(adUnitId);
    }

    public static void ShowInterstitialAd(string adUnitId)
    {
        if (!Show("interstitial", adUnitId))
            return;
        MoPubManager.InterstitialDismissed(adUnitId);
    }

    public static void RequestRewardedVideo(string adUnitId)
    {
        string error = Request("rewarded video", adUnitId);
        if (error != null)
            MoPubManager.RewardedVideoFailed(error);
        else
            MoPubManager.RewardedVideoLoaded(adUnitId, new List<MoPubBase.Reward> { reward });
    }

    public static void ShowRewardedVideo(string adUnitId)
    {
        // No video plays: a loaded ad at once grants its reward and closes, while the SDK raises
        // these events only after the user has watched it.
        if (!Show("rewarded video", adUnitId))
            return;
        MoPubManager.RewardedVideoReceivedReward(adUnitId, reward.Label, reward.Amount);
        MoPubManager.RewardedVideoClosed(adUnitId);
    }

    // Logs the request; returns the error, or null when the ad loaded.
    static string Request(string kind, string adUnitId)
    {
        string error = !initialized ? "SDK not initialized" : !Fill ? "No fill" : null;
        Debug.Log("[MoPub] request " + kind + " " + adUnitId + (error == null ? ": loaded" : ": " + error));
        if (error == null)
            loaded.Add(adUnitId);
        return error;
    }

    // Logs the show; returns whether a loaded ad was shown (it is used up).
    static bool Show(string kind, string adUnitId)
    {
        bool ready = loaded.Remove(adUnitId);
        Debug.Log("[MoPub] show " + kind + " " + adUnitId + (ready ? "" : ": not loaded"));
        return ready;
    }
}
