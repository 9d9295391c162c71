/*
 * Runs the vitality panel, where the player either buys vitality with gold or watches a rewarded
 * ad for it, each capped by a count. Buttons send socket requests. Server replies come back
 * through MessageCenter observers that OnEnable adds and OnDisable removes, and each reply updates
 * PlayerData and redraws the labels through InitData. The ad cooldown is kept as a PlayerPrefs
 * timestamp and counted down in _waitADTime by the one-second timer. While it runs, the ad button
 * stays disabled and the countdown label replaces the remaining-count label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGetVitality : MonoBehaviour {
    public Text needCoins;
    public Text getVitality;
    public Text leavingNum;
    public Text remAdTime;
    public Button vitalityTextBtn;
    public Text remAdCount;
    /// <summary>
    /// Ticks of the one-second timer left on the ad cooldown; -1 means no countdown is running, and
    /// OnTimerBySecond then does nothing.
    /// </summary>
    private int _waitADTime = -1;

    private void Start() {
    }

    /// <summary>
    /// Redraws cost, gain and remaining buy and ad counts from PlayerData. With isInitData true it
    /// also rebuilds the ad cooldown from the stored timestamp, and the reply callbacks pass false
    /// so a running countdown is kept.
    /// </summary>
    public void InitData(bool isInitData = true) {
        needCoins.text = PlayerData.Instance.nextCostSc.ToString();
        int num = PlayerData.Instance.maxCanBuyCount - PlayerData.Instance.hasBuyCount;
        string str = string.Format(EldaTec.Localization.Get("IDS_DES_VIT_DAY_TIMES"), num, PlayerData.Instance.maxCanBuyCount);
        leavingNum.text = str;
        getVitality.text = PlayerData.Instance.nextGotVit.ToString();
        int count = ServerManager.s_videoADCountVitality - PlayerData.Instance.canSeeAdCount;
        string adStr = string.Format(EldaTec.Localization.Get("IDS_DES_VIT_DAY_TIMES"), count, ServerManager.s_videoADCountVitality);
        remAdCount.text = adStr;
        if (isInitData) {
            int nowTime = int.Parse(Utils.GetTimeStamp(true));
            // A missing timestamp defaults to exactly one cooldown ago, so the ad starts out
            // ready. For example, with a cooldown of 300 and now at 1000, the default of 700 gives
            // 300 elapsed and passes, while a stored 900 gives _waitADTime = 300 - 100 = 200.
            int lastTime = PlayerPrefs.GetInt("showADTimestampGetVit", nowTime - ServerManager.s_videoADtimeVitality);
            if (nowTime - lastTime >= ServerManager.s_videoADtimeVitality) {
                remAdTime.gameObject.SetActive(false);
                remAdCount.gameObject.SetActive(true);
                vitalityTextBtn.enabled = true;
            }
            else {
                // The countdown label text is first written by OnTimerBySecond on its next tick.
                _waitADTime = ServerManager.s_videoADtimeVitality - (nowTime - lastTime);
                remAdTime.gameObject.SetActive(true);
                remAdCount.gameObject.SetActive(false);
                vitalityTextBtn.enabled = false;
            }
        }
    }

    private void OnEnable() {
        MessageCenter.Instance.addObsever(ProtocolCommand.protobuf_GetVitality, CallBack_protobuf_GetVitality);
        MessageCenter.Instance.addObsever(ProtocolCommand.protobuf_UnityAD, CallBack_protobuf_UnityAD);
        MessageCenter.Instance.addObsever(ProtocolCommand.protobuf_UpdateVitality, CallBack_protobuf_UpdateVitality);
        // Subscribed here and removed in OnDisable, so the cooldown ticks only while the panel is
        // enabled, and re-enabling does not add a second handler.
        TimerManager.Instance.OnTimerBySecond += OnTimerBySecond;
        InitData();
    }

    private void OnDisable() {
        if (MessageCenter.Instance != null) {
            MessageCenter.Instance.removeObserver(ProtocolCommand.protobuf_GetVitality, CallBack_protobuf_GetVitality);
            MessageCenter.Instance.removeObserver(ProtocolCommand.protobuf_UnityAD, CallBack_protobuf_UnityAD);
            MessageCenter.Instance.removeObserver(ProtocolCommand.protobuf_UpdateVitality, CallBack_protobuf_UpdateVitality);
        }
        TimerManager.Instance.OnTimerBySecond -= OnTimerBySecond;
    }

    /// <summary>
    /// Buy reply: copies the new vitality, buy count and next price and gain into PlayerData, then
    /// reports the gain as new minus old vitality (20 to 50 shows 30).
    /// </summary>
    private void CallBack_protobuf_GetVitality(byte[] _msgData) {
        UIMessageBox.Instance.StopLoadingMessage();
        ProtoCode.S2CBuyVitality _msgInfo = SocketManager.ProtoBuf_Deserialize<ProtoCode.S2CBuyVitality>(_msgData);
        int cur = PlayerData.Instance.vitality;
        PlayerData.Instance.vitality = _msgInfo.vitality;
        PlayerData.Instance.hasBuyCount = _msgInfo.hasBuyCount;
        PlayerData.Instance.nextCostSc = _msgInfo.nextCostSc;
        PlayerData.Instance.nextGotVit = _msgInfo.nextGotVit;
        // Gold drops by the price still on the label, which is the one just paid. This must run
        // before InitData(false) overwrites the label with the next price.
        PlayerData.Instance.gold -= int.Parse(needCoins.text);
        int addVit = PlayerData.Instance.vitality - cur;
        string addvitString = string.Format(EldaTec.Localization.Get("IDS_DES_VIT_BUY_SUC"), addVit);
        UIMessageBox.Instance.ShowMessageContent(addvitString, MB_TYPE.MB_SCALE_TEXT);
        InitData(false);
        if (PlayerData.Instance.OnRefreshPlayerPropCallback != null)
            PlayerData.Instance.OnRefreshPlayerPropCallback();
    }

    private void Update() {
    }

    public void CloseBtnClick() {
        gameObject.SetActive(false);
        UIManager.Instance.OpenUI(EnumUIType.Main);
    }

    /// <summary>
    /// The branch order picks the outcome. With buys left and enough gold, the request is sent. A
    /// negative remaining count shows the max message. Otherwise a gold shortfall is checked before
    /// a remaining count of 0, so 0 buys left with too little gold shows the gold message.
    /// </summary>
    public void BuyBtnClick() {
        int count = PlayerData.Instance.maxCanBuyCount - PlayerData.Instance.hasBuyCount;
        if ((count > 0) && (PlayerData.Instance.nextCostSc <= PlayerData.Instance.gold)) {
            ProtoCode.S2CBuyVitality requestMessage = new ProtoCode.S2CBuyVitality();
            SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_GetVitality, requestMessage);
        }
        else if (count < 0) {
            string s = EldaTec.Localization.Get("IDS_DES_VIT_BUY_MAX");
            UIMessageBox.Instance.ShowMessageContent(s, MB_TYPE.MB_SCALE_TEXT);
        }
        else if (PlayerData.Instance.nextCostSc > PlayerData.Instance.gold) {
            string s = EldaTec.Localization.Get("IDS_MESSAGE_SC_NOT_ENOUGH");
            UIMessageBox.Instance.ShowMessageContent(s, MB_TYPE.MB_SCALE_TEXT);
        }
        else if (count == 0) {
            string s = EldaTec.Localization.Get("IDS_DES_VIT_BUY_MAXD");
            UIMessageBox.Instance.ShowMessageContent(s, MB_TYPE.MB_SCALE_TEXT);
        }
    }

    /// <summary>
    /// With no ad views left only a message appears. Otherwise a loading box opens and a request of
    /// type 3 goes out, and this panel applies the result from the protobuf_UpdateVitality reply.
    /// </summary>
    public void SeeADBtnClick() {
        if (ServerManager.s_videoADCountVitality - PlayerData.Instance.canSeeAdCount <= 0) {
            string s = EldaTec.Localization.Get("IDS_DES_VIT_ADS_COUNT_NOT_ENOUGH");
            UIMessageBox.Instance.ShowMessageContent(s, MB_TYPE.MB_SCALE_TEXT);
        }
        else {
            UIMessageBox.Instance.ShowLoadingMessage();
            ProtoCode.C2SSeeUnityAd requestMessage = new ProtoCode.C2SSeeUnityAd();
            requestMessage.type = 3;
            SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_UnityAD, requestMessage);
        }
    }

    /// <summary>
    /// Ad reward reply: stores the new vitality, counts one more view, and restarts the cooldown by
    /// saving now as the timestamp InitData reads.
    /// </summary>
    private void CallBack_protobuf_UpdateVitality(byte[] _msgData) {
        UIMessageBox.Instance.StopLoadingMessage();
        ProtoCode.S2CUpVit _msgInfo = SocketManager.ProtoBuf_Deserialize<ProtoCode.S2CUpVit>(_msgData);
        PlayerData.Instance.vitality = _msgInfo.vit;
        PlayerData.Instance.canSeeAdCount++;
        string s = string.Format(EldaTec.Localization.Get("IDS_DES_VIT_ADS_COMPLETE"), ServerManager.s_videoADPointVitality);
        UIMessageBox.Instance.ShowMessageContent(s, MB_TYPE.MB_SCALE_TEXT);
        if (PlayerData.Instance.OnRefreshPlayerPropCallback != null)
            PlayerData.Instance.OnRefreshPlayerPropCallback();
        // Runs after the increment so the remaining-views label drops by one. It passes false
        // because a full init would recompute the cooldown from the old timestamp, which is only
        // replaced below.
        InitData(false);
        remAdTime.gameObject.SetActive(true);
        remAdCount.gameObject.SetActive(false);
        int nowTime = int.Parse(Utils.GetTimeStamp(true));
        PlayerPrefs.SetInt("showADTimestampGetVit", nowTime);
        _waitADTime = ServerManager.s_videoADtimeVitality;
        remAdTime.text = Utils.GetTimeStr(_waitADTime);
        vitalityTextBtn.enabled = false;
        // The rewarded video opens after the reward is applied.
        StartCoroutine(ShowAD());
    }

    IEnumerator ShowAD() {
        // WaitForSeconds runs on scaled time, so this delay stretches with a lower Time.timeScale.
        yield return new WaitForSeconds(0.5f);
        MopubADManager.Instance.ShowRewardedVideo(null);
    }

    private void CallBack_protobuf_UnityAD(byte[] _msgData) {
    }

    /// <summary>
    /// Counts down once per tick. From 2 the label shows 1; the next tick reaches 0, resets to -1,
    /// and brings back the count label and the ad button.
    /// </summary>
    private void OnTimerBySecond() {
        if (_waitADTime == -1)
            return;
        _waitADTime--;
        if (_waitADTime <= 0) {
            _waitADTime = -1;
            remAdTime.gameObject.SetActive(false);
            remAdCount.gameObject.SetActive(true);
            vitalityTextBtn.enabled = true;
        }
        else {
            remAdTime.text = Utils.GetTimeStr(_waitADTime);
        }
    }
}
