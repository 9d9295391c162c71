using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System;
using System.Collections.Generic;
#if UNITY_IOS
#endif

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class MopubADManager : Singleton<MopubADManager>
	{
		readonly Dictionary<string, bool> _adUnitToLoadedMapping = new Dictionary<string, bool>();
		readonly Dictionary<string, bool> _adUnitToShownMapping = new Dictionary<string, bool>();
		readonly Dictionary<string, List<MoPubBase.Reward>> _adUnitToRewardsMapping =
			new Dictionary<string, List<MoPubBase.Reward>>();

		bool _consentDialogLoaded;
		bool _canCollectPersonalInfo;
		MoPubBase.Consent.Status _currentConsentStatus;
		bool _shouldShowConsentDialog;
		bool? _isGdprApplicable = false;
		string _status = string.Empty;
		float _adRequestTime;

		static Action _handleFinished = null;

		private static bool IsAdUnitArrayNullOrEmpty(ICollection<string> adUnitArray)
		{
			return adUnitArray == null || adUnitArray.Count == 0;
		}
		
		private void AddAdUnitsToStateMaps(IEnumerable<string> adUnits)
		{
			foreach (var adUnit in adUnits)
			{
				_adUnitToLoadedMapping.Add(adUnit, false);
				_adUnitToShownMapping.Add(adUnit, false);
			}
		}

		#region MopubADManagerListener

		/// <summary>
		/// Called when the MoPub SDK initializes.
		/// </summary>
		public void SdkInitialized()
		{
			_canCollectPersonalInfo = MoPubAndroid.CanCollectPersonalInfo;
			_currentConsentStatus = MoPubAndroid.CurrentConsentStatus;
			_shouldShowConsentDialog = MoPubAndroid.ShouldShowConsentDialog;
			_isGdprApplicable = MoPubAndroid.IsGdprApplicable;
			_isInit = true;
		}

		/// <summary>
		/// Called on consent status change.
		/// </summary>
		/// <param name="newStatus">Consent status: explicit_yes, potential_yes, explicit_no, etc.</param>
		/// <param name="canCollectPersonalInfo"><c>true</c> if MoPub can collect personal information.</param>
		public void ConsentStatusChanged(MoPubBase.Consent.Status newStatus, bool canCollectPersonalInfo)
		{
			_canCollectPersonalInfo = canCollectPersonalInfo;
			_currentConsentStatus = newStatus;
			_shouldShowConsentDialog = MoPubAndroid.ShouldShowConsentDialog;
			_status = "Consent status changed";
		}

		/// <summary>
		/// Called on loading rewards changed
		/// </summary>
		/// <param name="adUnitId">Ad unit identifier.</param>
		/// <param name="availableRewards">Available rewards.</param>
		public void LoadAvailableRewards(string adUnitId, List<MoPubBase.Reward> availableRewards)
		{
			_adUnitToRewardsMapping.Remove(adUnitId);
			if (availableRewards != null)
			{
				_adUnitToRewardsMapping[adUnitId] = availableRewards;
			}
		}

		/// <summary>
		/// Called when a banner ad has been loaded
		/// </summary>
		/// <param name="adUnitId">Ad unit identifier.</param>
		/// <param name="height">banner ad height, indicated in landscape.</param>
		public void BannerLoaded(string adUnitId, float height)
		{
			AdLoaded(adUnitId);
			_adUnitToShownMapping[adUnitId] = true;
		}

		/// <summary>
		/// Called when banner, interstitial or rewarded video ad has been loaded
		/// </summary>
		/// <param name="adUnit">Ad unit identifier.</param>
		public void AdLoaded(string adUnit)
	    {
			_adUnitToLoadedMapping[adUnit] = true;
			_status = "Loaded " + adUnit;
	    }

		/// <summary>
		/// Called when banner or interstitial failed to load
		/// </summary>
		/// <param name="error">Error.</param>
		public void AdFailed(string error)
		{
			_status = "Error: " + error;
		}

		/// <summary>
		/// Called when banner or interstitial dismissed
		/// </summary>
		/// <param name="adUnit">Ad unit identifier.</param>
		public void AdDismissed(string adUnit)
		{
			_adUnitToLoadedMapping[adUnit] = false;
			_status = string.Empty;
		}

		/// <summary>
		/// Called to show if the consent dialog is loaded
		/// </summary>
		/// <value><c>true</c> if consent dialog loaded; otherwise, <c>false</c>.</value>
		public bool ConsentDialogLoaded
		{
			private get { return _consentDialogLoaded; }
			set {
				_consentDialogLoaded = value;
				if (_consentDialogLoaded) {
					_status = "Consent dialog loaded";
				}
			}
		}
		public void SetCollectData() {
			MoPubAndroid.RevokeConsent();
		}

		bool _isInit = false;
		public void InitData() {

			if (ServerManager.s_mobRewardedVideoAdUnitsList.Count == 0) {
				ServerManager.s_mobRewardedVideoAdUnitsList.Add("YOUR_MOPUB_REWARDED_AD_UNIT_ID");
			}
			if (ServerManager.s_mobInterstitialAdUnitsList.Count == 0)
			{
				ServerManager.s_mobInterstitialAdUnitsList.Add("YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID");
			}

			AddAdUnitsToStateMaps(ServerManager.s_mobInterstitialAdUnitsList);
			AddAdUnitsToStateMaps(ServerManager.s_mobRewardedVideoAdUnitsList);

			var adUnitId = ServerManager.s_mobRewardedVideoAdUnitsList[0];

			var networksToInit = new [] {
				MoPubBase.RewardedNetwork.Facebook,
				MoPubBase.RewardedNetwork.AdMob,
				MoPubBase.RewardedNetwork.Unity
			};
			MoPubAndroid.InitializeSdk(new MoPubBase.SdkConfiguration
			{
				AdUnitId = adUnitId,
				NetworksToInit = networksToInit
			});
			MoPubAndroid.LoadInterstitialPluginsForAdUnits(ServerManager.s_mobInterstitialAdUnitsList.ToArray());
			MoPubAndroid.LoadRewardedVideoPluginsForAdUnits(ServerManager.s_mobRewardedVideoAdUnitsList.ToArray());
		}

		public bool isShowInterstitialAd = true;

		public void RequestInterstitialAd() {

			foreach (string mobInterstitialAdUnit in ServerManager.s_mobInterstitialAdUnitsList) {
				if (_adUnitToLoadedMapping[mobInterstitialAdUnit] == false) {
					MoPubAndroid.RequestInterstitialAd(mobInterstitialAdUnit);
				}
			}
		}

		public void ShowInterstitialAd() {
			bool isHad = false;
			if (isShowInterstitialAd) {
				foreach (string mobInterstitialAdUnit in ServerManager.s_mobInterstitialAdUnitsList) {
					if (_adUnitToLoadedMapping[mobInterstitialAdUnit] == true) {
						MoPubAndroid.ShowInterstitialAd(mobInterstitialAdUnit);
						isHad = true;
						break;
					}
				}
			}
			if (isHad == false)
				RequestInterstitialAd ();
		}

		public void ReqeustRewardedVideo() {

			if (IsCanReqeustRewardedVideo() == false) {
				return;
			}
			foreach (string mobRewardedVideoAdUnit in ServerManager.s_mobRewardedVideoAdUnitsList) {
				if (_adUnitToLoadedMapping[mobRewardedVideoAdUnit] == false) {
					MoPubAndroid.RequestRewardedVideo(mobRewardedVideoAdUnit);
				}
			}
		}

		public bool IsCanReqeustRewardedVideo() {
			if (_isInit == false)
				return false;

			bool isCan = true;
			foreach (string mobRewardedVideoAdUnit in ServerManager.s_mobRewardedVideoAdUnitsList) {
				if (_adUnitToLoadedMapping[mobRewardedVideoAdUnit] == true) {
					isCan = false;
					break;
				}
			}
			return isCan;
		}
		public void ShowRewardedVideo(Action handleFinished) {
			bool isHad = false;

			_handleFinished = handleFinished;

			foreach (string mobRewardedVideoAdUnit in ServerManager.s_mobRewardedVideoAdUnitsList) {
				if (_adUnitToLoadedMapping[mobRewardedVideoAdUnit] == true) {
					isHad = true;
					MoPubAndroid.ShowRewardedVideo(mobRewardedVideoAdUnit);
					break;
				}
			}
			if (isHad == false)
				ReqeustRewardedVideo ();
		}

		public void ShowRewardedVideoFinish(string adUnitId, string label, float amount) {
			if (!ReferenceEquals (_handleFinished, null)) {
				_handleFinished ();
			}
		}

		#endregion



		// Use this for initialization
		void Awake () {
			MoPubManager.OnSdkInitializedEvent += SdkInitialized;
			MoPubManager.OnConsentStatusChangedEvent += ConsentStatusChanged;
			MoPubManager.OnInterstitialLoadedEvent += AdLoaded;
			MoPubManager.OnInterstitialFailedEvent += AdFailed;
			MoPubManager.OnInterstitialDismissedEvent += AdDismissed;
			MoPubManager.OnRewardedVideoLoadedEvent += AdLoaded;
			MoPubManager.OnRewardedVideoAvailableRewardsEvent += LoadAvailableRewards;
			MoPubManager.OnRewardedVideoFailedEvent += AdFailed;
			MoPubManager.OnRewardedVideoReceivedRewardEvent += ShowRewardedVideoFinish;
			MoPubManager.OnRewardedVideoClosedEvent += AdDismissed;
		}
		
		void Start () {
			InitData ();
		}

		// The static events outlive this object when the launcher is rebuilt, so a destroyed manager must not answer them (the reward callback would run twice).
		void OnDestroy () {
			MoPubManager.OnSdkInitializedEvent -= SdkInitialized;
			MoPubManager.OnConsentStatusChangedEvent -= ConsentStatusChanged;
			MoPubManager.OnInterstitialLoadedEvent -= AdLoaded;
			MoPubManager.OnInterstitialFailedEvent -= AdFailed;
			MoPubManager.OnInterstitialDismissedEvent -= AdDismissed;
			MoPubManager.OnRewardedVideoLoadedEvent -= AdLoaded;
			MoPubManager.OnRewardedVideoAvailableRewardsEvent -= LoadAvailableRewards;
			MoPubManager.OnRewardedVideoFailedEvent -= AdFailed;
			MoPubManager.OnRewardedVideoReceivedRewardEvent -= ShowRewardedVideoFinish;
			MoPubManager.OnRewardedVideoClosedEvent -= AdDismissed;
		}
	}
