/*
 * Drives the end-of-match results panel. InitGameResult takes the outcome, sets up a
 * rewarded-video offer for gold, or for vitality when too little is left to play, and then either
 * fills the panel at once during the guide or sends a battle-end request. Server replies reach
 * observers that OnEnable registers and OnDisable removes. The battle-end reply supplies the gold
 * and asks for ranks, and the rank reply adds rows for improved positions. A per-second timer
 * counts the ad cooldown down, the experience bar animates when player properties refresh, and
 * CloseGame leads back to the Title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using EldaTec;


public class UIGameResult : MonoBehaviour
{
    public Text adTimeText;
    public GameObject adPlay;

    public Text killText;
    public Text awardText;
    public Text curRankText;
    public Text playerNumText;
    public Text playerNameText;
    public Image plyaerIcon;
    public Image headFrame;
    public Image expBar;
    public Text levelText;
    public Text expText;
    public GameObject gameResultInfo;
    public GameObject gameResultInfoItem;
    public GameObject win;

    public Button btnGetGold;
    public Image adGoldIcon;
    public Image adVitIcon;
    public Text adText;

    public Text winText;

    public Text loseText;

    /// <summary>
    /// True when the ad offer is for vitality rather than gold. InitGameResult sets it, and the
    /// timer, the ad callbacks and OnADOnClick read it to pick icons, texts and the request type.
    /// </summary>
    bool isVit = false;

    /// <summary>
    /// The match outcome is kept here so that CallBack_Protobuf_GameResult can redraw the panel
    /// once the server supplies the gold.
    /// </summary>
    bool _isWin = false;
    int _rank = 0;
    int _killNum = 0;
    int _maxPlayerNum = 0;
    string _killName = "";

    /// <summary>
    /// Seconds left before the ad button is enabled again. A value of -1 means no countdown is
    /// running, and OnTimerBySecond then does nothing.
    /// </summary>
    int _waitADTime = -1;

    //经验值显示变化之前的值
    private int _oldExp;
    private int _oldLevel;
    /// <summary>
    /// The experience cap of _oldLevel. The animation without a level-up divides by this value.
    /// </summary>
    private int _oldexpMax;

    void Awake()
    {
        // The snapshot is taken before any reward arrives, so the bar starts from the pre-match
        // experience and ShowExpEffect compares against it.
        DisplayOldExp();
    }

    void OnEnable()
    {
        // The cooldown depends on TimerManager's OnTimerBySecond event, so its object is switched
        // on here.
        Singleton<TimerManager>.Instance.gameObject.SetActive(true);
        
        // Each observer added here is removed in OnDisable. The two lists must stay paired, or
        // handlers would stay registered after the panel is disabled.
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_BattleEnd, CallBack_Protobuf_GameResult);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_UnityAD, CallBack_Protobuf_UnityAD);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_UnityADFinish, CallBack_Protobuf_UnityADFinish);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_GetCurrentRank, CallBack_Protobuf_GetCurrentRank);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_UpdateVitality, CallBack_Protobuf_UpdateVitality);
        Singleton<TimerManager>.Instance.OnTimerBySecond += OnTimerBySecond;
        PlayerData.Instance.OnRefreshPlayerPropCallback += OnExpChange;
    }

    void OnDisable()
    {
        Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_BattleEnd, CallBack_Protobuf_GameResult);
        Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_UnityAD, CallBack_Protobuf_UnityAD);
        Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_UnityADFinish, CallBack_Protobuf_UnityADFinish);
        Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_GetCurrentRank, CallBack_Protobuf_GetCurrentRank);
        Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_UpdateVitality, CallBack_Protobuf_UpdateVitality);
        Singleton<TimerManager>.Instance.OnTimerBySecond -= OnTimerBySecond;
        PlayerData.Instance.OnRefreshPlayerPropCallback -= OnExpChange;
    }

    /// <summary>
    /// Example: with _waitADTime at 3, the third tick brings it to 0. That tick resets it to -1,
    /// shows the reward amount for the current offer, swaps the countdown text for the play button
    /// and re-enables the button. Earlier ticks only refresh the remaining-time text.
    /// </summary>
    void OnTimerBySecond()
    {
        if(_waitADTime == -1)
        {
            return;
        }

        _waitADTime--;
        if (_waitADTime <= 0)
        {
            _waitADTime = -1;
            if (isVit)
            {
                adText.text = ServerManager.s_videoADPointResult.ToString();
            }
            else
            {
                adText.text = ServerManager.s_videoADGoldGameReslutS.ToString();
            }
            adPlay.SetActive(true);
            adTimeText.gameObject.SetActive(false);

            adGoldIcon.gameObject.SetActive(!isVit);
            adVitIcon.gameObject.SetActive(isVit);
            btnGetGold.enabled = true;
        }
        else
        {
            adTimeText.text = Utils.GetTimeStr(_waitADTime);
        }
    }

    private void DisplayOldExp()
    {
        _oldExp = PlayerData.Instance.Exp;
        _oldLevel = PlayerData.Instance.Level;
        _oldexpMax = Singleton<DataManager>.Instance.playerLevelDataList.GetData(_oldLevel).expMax;
        levelText.text = "Lv." + _oldLevel.ToString();
        // The fill is experience over the level cap, so 30 of 120 gives 0.25.
        expBar.fillAmount = _oldExp * 1f / _oldexpMax;
        expText.text = PlayerData.Instance.Exp + "/" + (_oldexpMax);
    }


    void OnExpChange()
    {
        // Each property refresh starts its own animation coroutine.
        StartCoroutine(ShowExpEffect());
    }


    IEnumerator ShowExpEffect()
    {
        // After 0.2 s the bar animates over about 0.5 s. On a level-up it fills to 100%, switches
        // the level label, resets to zero and climbs to the new ratio; otherwise it climbs toward
        // the new ratio of the old cap.
        yield return new WaitForSeconds(0.2f);

        float expChangeTime = 0.5f;
        //判断是否升级
        if (PlayerData.Instance.Level > _oldLevel)
        {
            //首先显示清空到100%的动画
            float _step = 1f - expBar.fillAmount;
            // Each frame adds deltaTime/0.5 of the remaining gap _step, so from a fill of 0.25 the
            // gap of 0.75 closes in about 0.5 s. Image clamps fillAmount to 1, so the last frame
            // cannot push it past 1.
            while (expBar.fillAmount < 1)
            {
                expBar.fillAmount += Time.deltaTime / expChangeTime * _step;
                yield return null;
            }
            levelText.text = string.Format("Lv.{0}", PlayerData.Instance.Level);
            expBar.fillAmount = 0;
            // The new level is animated only when level data exists for it; otherwise the bar
            // stays at zero and the text is left unchanged.
            if (Singleton<DataManager>.Instance.playerLevelDataList.GetData(PlayerData.Instance.Level) != null)
            {
                int expMax = Singleton<DataManager>.Instance.playerLevelDataList.GetData(PlayerData.Instance.Level).expMax;
                _step = (PlayerData.Instance.Exp * 1f) / expMax;
                while (expBar.fillAmount < _step)
                {
                    // The per-frame step scales with the target ratio itself, so the target is
                    // reached in about 0.5 s whatever its size.
                    expBar.fillAmount += Time.deltaTime / expChangeTime * _step;
                    yield return null;
                }
                expText.text = PlayerData.Instance.Exp + "/" + (expMax);
            }
        }
        else
        {
            int expMax = _oldexpMax;
            // _stepMax is the gained share of the cap. Going from 30 to 90 of 120 gives 0.5 per
            // 0.5 s, so the bar moves from 0.25 to 0.75 in about 0.5 s.
            float _stepMax = (PlayerData.Instance.Exp - _oldExp) * 1f / expMax;
            float _stepTo = (PlayerData.Instance.Exp * 1f) / expMax;
            while (expBar.fillAmount < _stepTo)
            {
                expBar.fillAmount += Time.deltaTime / expChangeTime * _stepMax;
                yield return null;
            }

            expText.text = PlayerData.Instance.Exp + "/" + (expMax);
        }

        yield return null;
    }

    /// <summary>
    /// Reply to the battle-end request from InitGameResult. It shows the stored outcome with the
    /// server's gold field sc, logs analytics, then requests current ranks with type 5;
    /// CallBack_Protobuf_GetCurrentRank handles that reply.
    /// </summary>
    void CallBack_Protobuf_GameResult(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        ProtoCode.S2CBattleEnd _serverMessage = SocketManager.ProtoBuf_Deserialize<ProtoCode.S2CBattleEnd>(_msgData);
        int gold = _serverMessage.sc;
 
        RefreshUI(_isWin, _rank, _killNum, gold, _maxPlayerNum, _killName);

        AnalyticsWrapper.Instance.GetItem(true, gold, null, 0, 0, Umeng.GA.BonusSource.Source4);
        SendUMData();

        ProtoCode.C2SGetCurrentRank _clientMessage = new ProtoCode.C2SGetCurrentRank();
        _clientMessage.type = 5;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_GetCurrentRank, _clientMessage);
    }

    /// <summary>
    /// Reply to OnADOnClick. Both branches start the cooldown and disable the button. A vitality
    /// offer then plays the video after a delay, while a gold offer shows the gold popup, whose
    /// callback plays the video.
    /// </summary>
    void CallBack_Protobuf_UnityAD(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        adTimeText.gameObject.SetActive(true);
        adPlay.SetActive(false);

        if (isVit)
        {
            // Clearing isVit makes later timer ticks, clicks and AdFinishCallback treat the offer
            // as gold.
            isVit = false;

            // The time is written under the vitality key as well, so the next InitGameResult sees
            // the vitality cooldown as started.
            PlayerPrefs.SetInt("showADTiemStampVitGameResult", int.Parse(Utils.GetTimeStamp(true)));
            int timeStamp = int.Parse(Utils.GetTimeStamp(true));
            PlayerPrefs.SetInt("showAdTimeStampGameReslut", timeStamp);
            _waitADTime = ServerManager.s_videoADtimeGameResult;
            adTimeText.text = Utils.GetTimeStr(_waitADTime);

            btnGetGold.enabled = false;
            StartCoroutine(ShowAD());
        }
        else
        {
            int timeStamp = int.Parse(Utils.GetTimeStamp(true));
            PlayerPrefs.SetInt("showAdTimeStampGameReslut", timeStamp);
            _waitADTime = ServerManager.s_videoADtimeGameResult;
            adTimeText.text = Utils.GetTimeStr(_waitADTime);

            btnGetGold.enabled = false;
            Singleton<UIMessageBox>.Instance.PlayGetGold(ServerManager.s_videoADGoldGameReslutS, Callback_PlayGetGold);

            AnalyticsWrapper.Instance.GetItem(true, ServerManager.s_videoADGoldGameReslutS, null, 0, 0, Umeng.GA.BonusSource.Source7);
        }
        
    }

    void CallBack_Protobuf_UnityADFinish(byte[] _msgData)
    {
        // Reply to the finish message sent by AdFinishCallback. It shows and logs the second gold
        // amount, with no follow-up callback.
        Singleton<UIMessageBox>.Instance.PlayGetGold(ServerManager.s_videoADGoldGameReslutE, null);
        AnalyticsWrapper.Instance.GetItem(true, ServerManager.s_videoADGoldGameReslutE, null, 0, 0, Umeng.GA.BonusSource.Source8);
    }

   


    void CallBack_Protobuf_GetCurrentRank(byte[] _msgData)
    {
        ProtoCode.S2CGetCurrentRank s2CGetCurrentRank = SocketManager.ProtoBuf_Deserialize<ProtoCode.S2CGetCurrentRank>(_msgData);
        ShowRankInfo(s2CGetCurrentRank.rank);
    }

    void CallBack_Protobuf_UpdateVitality(byte[] _msgData)
    {
        ProtoCode.S2CUpVit _serverMessage = SocketManager.ProtoBuf_Deserialize<ProtoCode.S2CUpVit>(_msgData);
        // The server's vitality value replaces the local one, and the message shows the amount the
        // ad granted.
        PlayerData.Instance.vitality = _serverMessage.vit;

        string str = string.Format(Localization.Get("IDS_DES_VIT_ADS_COMPLETE"), ServerManager.s_videoADPointResult);
        Singleton<UIMessageBox>.Instance.ShowMessageContent(str, MB_TYPE.MB_SCALE_TEXT);
    }

    /// <summary>
    /// Compares the server's leaderboard positions with those saved from the previous result. An
    /// entry counts as improved when it is nonzero and either nothing was saved (0) or it is a
    /// smaller number than before. Example: saved {0, 12, 5, 0} and new {8, 10, 6, 0} improve
    /// entries 0 and 1, giving two rows.
    /// </summary>
    void ShowRankInfo(List<int> rank)
    {
        int[] gameResultInfoHeight = { 100, 100, 140, 180 };

        // On the first result, the saved list is filled with four zeros, so every nonzero new
        // position counts as improved. rank must have at most four entries, since both arrays are
        // indexed by the same i.
        if (PlayerData.Instance.currentRankList.Count == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                PlayerData.Instance.currentRankList.Add(0);
            }
        }

        int rankListChange = 0;
        for (int i = 0; i < rank.Count; i++)
        {
            if (rank[i] != 0)
            {
                if ((PlayerData.Instance.currentRankList[i] != 0 && rank[i] < PlayerData.Instance.currentRankList[i]) || (PlayerData.Instance.currentRankList[i] == 0))
                {
                    rankListChange++;
                }
            }
        }

        if (rankListChange > 0)
        {
            RectTransform rt = gameResultInfo.GetComponent<RectTransform>();
            // Heights for 1 to 4 rows are 100, 100, 140 and 180. With no improvement the size is
            // left unchanged.
            rt.sizeDelta = new Vector2(300, gameResultInfoHeight[rankListChange - 1]);
        }
        string[] rankName = { "IDS_NAME_RANK_TODAY_CHICKEN", "IDS_NAME_RANK_TODAY_KILL", "IDS_NAME_RANK_WEEK_CHICKEN", "IDS_NAME_RANK_WEEK_KILL" };
        for (int i = 0; i < rank.Count; i++)
        {
            if (rank[i] != 0)
            {
                if ((PlayerData.Instance.currentRankList[i] != 0 && rank[i] < PlayerData.Instance.currentRankList[i]) || (PlayerData.Instance.currentRankList[i] == 0))
                {
                    GameObject _gameResultInfoItem = UITools.AddChild(gameResultInfo, gameResultInfoItem);
                    GameResultRankInfoItem gameResultRankInfoItem = _gameResultInfoItem.GetComponent<GameResultRankInfoItem>();
                    gameResultRankInfoItem.gameObject.SetActive(true);
                    gameResultRankInfoItem.InitRankInfoItem(Localization.Get(rankName[i]), PlayerData.Instance.currentRankList[i], rank[i]);
                }
            }
        }

        // The new list replaces the saved one, so the next result compares against this match.
        PlayerData.Instance.currentRankList = rank;
    }

    public void InitGameResult(bool isWin, int rank, int killNum, int maxPlayerNum, string killName)
    {
        _isWin = isWin;
        // Game time is the difference between now and enterGameTime in the units
        // Utils.GetTimeStamp returns. It is sent with the task parameters.
        int gameTime = int.Parse(Utils.GetTimeStamp(true)) - int.Parse(PlayerData.Instance.enterGameTime);
        if (_isWin == true)
        {
            Singleton<SoundManager>.Instance.GenerateAndPlayAuidoSFX("Audio/bg/win");
        }

        _rank = rank;
        _killNum = killNum;
        _maxPlayerNum = maxPlayerNum;
        _killName = killName;
        // Vitality at or below the cost of one game switches the offer to vitality, with the
        // s_videoADCountResult cooldown and its own PlayerPrefs key. Otherwise the offer is gold,
        // with the s_videoADtimeGameResult cooldown.
        if (PlayerData.Instance.vitality <= PlayerData.Instance.gameConsumeVit)
        {
            isVit = true;
            _waitADTime = -1;
            int timeStamp = int.Parse(Utils.GetTimeStamp(true));
            // With no stored key, the default lies exactly one cooldown in the past, so the check
            // below passes. Example: cooldown 300, shown 120 s ago, so the button stays off and
            // _waitADTime = 300 - 120 = 180.
            int lastTimeStamp = PlayerPrefs.GetInt("showADTiemStampVitGameResult", timeStamp - ServerManager.s_videoADCountResult);
            if (timeStamp - lastTimeStamp >= ServerManager.s_videoADCountResult)
            {
                adPlay.SetActive(true);
                adTimeText.gameObject.SetActive(false);
                adText.text = ServerManager.s_videoADPointResult.ToString();
                btnGetGold.enabled = true;
                adVitIcon.gameObject.SetActive(true);
                adGoldIcon.gameObject.SetActive(false);
            }
            else
            {
                btnGetGold.enabled = false;
                adPlay.SetActive(false);
                adTimeText.gameObject.SetActive(true);
                adVitIcon.gameObject.SetActive(true);
                adGoldIcon.gameObject.SetActive(false);
                _waitADTime = (ServerManager.s_videoADCountResult - (timeStamp - lastTimeStamp));
                adTimeText.text = Utils.GetTimeStr(_waitADTime);
            }
        }
        else
        {
            isVit = false;
            _waitADTime = -1;
            int timeStamp = int.Parse(Utils.GetTimeStamp(true));
            int lastTimeStamp = PlayerPrefs.GetInt("showAdTimeStampGameReslut", timeStamp - ServerManager.s_videoADtimeGameResult);
            if (timeStamp - lastTimeStamp >= ServerManager.s_videoADtimeGameResult)
            {
                adPlay.SetActive(true);
                adTimeText.gameObject.SetActive(false);
                adText.text = ServerManager.s_videoADGoldGameReslutS.ToString();
                btnGetGold.enabled = true;
            }
            else
            {
                adPlay.SetActive(false);
                adTimeText.gameObject.SetActive(true);
                _waitADTime = (ServerManager.s_videoADtimeGameResult - (timeStamp - lastTimeStamp));
                adTimeText.text = Utils.GetTimeStr(_waitADTime);
                btnGetGold.enabled = false;
            }
        }
        // During the guide no request is sent. The panel is filled at once with zero gold, and the
        // guide manager is started for the game guide.
        if (PlayerData.Instance.isGuiding == true)
        {
            GameMain.Instance.guideManager.Init(GuideType.Game);
            int goldNum = 0;

            AnalyticsWrapper.Instance.LogEvent("guideKillRole", false);

            RefreshUI(_isWin, _rank, _killNum, goldNum, _maxPlayerNum, _killName);
        }
        else
        {
            Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
            ProtoCode.C2SBattleEnd _clientMessage = new ProtoCode.C2SBattleEnd();
            _clientMessage.rank = rank;
            _clientMessage.killNum = killNum;
            // Task progress is sent as id:value pairs joined by '|'. Ids 6, 7 and 8 carry grenade
            // kills, game time and potions used.
            _clientMessage.taskParams = "6:" + PlayerData.Instance.grenadeKillNum + "|7:" + gameTime + "|8:" + PlayerData.Instance.potionUseNum;
            SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_BattleEnd, _clientMessage);
        }

        plyaerIcon.sprite = Resources.Load("UI/ugui/HeadIcon/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headIcon).icon, typeof(Sprite)) as Sprite;
        // The frame image is hidden when the equipped frame's icon is touxiangkuang_lv0; any other
        // frame is loaded from Resources.
        if (Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headFrame).icon == "touxiangkuang_lv0")
        {
            headFrame.gameObject.SetActive(false);
        }
        else
        {
            headFrame.gameObject.SetActive(true);
            headFrame.sprite = Resources.Load("UI/ugui/HeadFrame/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headFrame).icon, typeof(Sprite)) as Sprite;
        }
    }

    /// <summary>
    /// Called with zero gold during the guide, or with the server's gold from the battle-end reply.
    /// killName is used only in the lose text.
    /// </summary>
    public void RefreshUI(bool isWin , int rank, int killNum, int gold, int maxPlayerNum, string killName = "")
    {
        killText.text = killNum.ToString();
        awardText.text = gold.ToString();

        curRankText.text = rank.ToString();
        playerNumText.text = "/" + maxPlayerNum.ToString();
        playerNameText.text = PlayerData.Instance.nickName;

        if (isWin)
        {
            win.SetActive(true);
        }
        else
        {
            win.SetActive(false);
            loseText.text = string.Format(Localization.Get("IDS_DES_BE_KILLED_REMINDER"), killName);
        }

    }

    /// <summary>
    /// Called only from the battle-end reply. It logs one event per weapon-use and per hit entry
    /// with its count, then either the winner's two weapon icons or the death cause, and finally
    /// stamps gameOverTime and logs the three game times.
    /// </summary>
    private void SendUMData()
    {
        foreach (KeyValuePair<string, int> kvp in GameMain.Instance.umWeaponUseDict)
        {
            string curItemName = kvp.Key;
            int curCount = kvp.Value;

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("count", curCount);
            AnalyticsWrapper.Instance.LogEvent(curItemName + "_use", dict);
        }

        foreach (KeyValuePair<string, int> kvp in GameMain.Instance.umHitDict)
        {
            string curItemName = kvp.Key;
            int curCount = kvp.Value;

            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add("count", curCount);
            AnalyticsWrapper.Instance.LogEvent(curItemName + "_hit", dict);
        }

        if (_isWin == true)
        {
            string weapon1Str = string.Empty;
            string weapon2Str = string.Empty;

            // Slots 2 and 3 of weaponIconStateDict are read directly, and empty values are sent as
            // empty strings.
            if (GameMain.Instance.localPlayerActor.roleData.weaponIconStateDict[2] != string.Empty)
            {
                weapon1Str += GameMain.Instance.localPlayerActor.roleData.weaponIconStateDict[2];
            }

            if (GameMain.Instance.localPlayerActor.roleData.weaponIconStateDict[3] != string.Empty)
            {
                weapon2Str += GameMain.Instance.localPlayerActor.roleData.weaponIconStateDict[3];
            }

            Dictionary<string, object> dictInfo = new Dictionary<string, object>();
            dictInfo.Add("weapon1", weapon1Str);
            dictInfo.Add("weapon2", weapon2Str);

            AnalyticsWrapper.Instance.LogEvent("win_use_weapon", dictInfo);
        }
        else
        {
            Dictionary<string, object> infoDic = new Dictionary<string, object>();
            infoDic.Add("way", GameMain.Instance.umDeadWay);

            AnalyticsWrapper.Instance.LogEvent("dead_way", infoDic);
        }

        PlayerData.Instance.gameOverTime = Utils.GetTimeStamp(true);
        Dictionary<string, object> dictTime = new Dictionary<string, object>();
        dictTime.Add("s_time", PlayerData.Instance.startGameTime);
        dictTime.Add("e_time", PlayerData.Instance.enterGameTime);
        dictTime.Add("o_time", PlayerData.Instance.gameOverTime);

        AnalyticsWrapper.Instance.LogEvent("game_time", dictTime);
    }

    void Callback_PlayGetGold(ID_BUTTON button)
    {
        ShowAdReward();
    }

    void ShowAdReward()
    {
        Singleton<MopubADManager>.Instance.ShowRewardedVideo(AdFinishCallback);
    }

    void AdFinishCallback()
    {
        // Only a gold offer reports the finished video. The server's reply then grants the extra
        // gold in CallBack_Protobuf_UnityADFinish.
        if (!isVit)
        {
            ProtoCode.C2SSeeUnityAdFinish _clientMessage = new ProtoCode.C2SSeeUnityAdFinish();
            _clientMessage.type = 1;
            SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_UnityADFinish, _clientMessage);
        }
    }


    public void OnRestartClick()
    {
        // Restart is refused when vitality is below one game's cost. Restarting during the guide
        // also sets guide_finish in PlayerPrefs.
        if(PlayerData.Instance.vitality < PlayerData.Instance.gameConsumeVit)
        {
            Singleton<UIMessageBox>.Instance.ShowMessageContent(Localization.Get("IDS_MESSAGE_VATALITY_SHORT"), MB_TYPE.MB_SCALE_TEXT);
            return;
        }
  
        if (PlayerData.Instance.isGuiding)
        {
            AnalyticsWrapper.Instance.LogEvent("guideRestartGame", false);
            PlayerPrefs.SetInt("guide_finish", 1);
        }

        CloseGame(true);
    }

    public void OnADOnClick()
    {
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        // The request type is 1 for the gold offer and 4 for the vitality offer. The reply arrives
        // in CallBack_Protobuf_UnityAD.
        int type = 1;
        if (isVit)
        {
            type = 4;
        }
        ProtoCode.C2SSeeUnityAd _clientMessage = new ProtoCode.C2SSeeUnityAd();
        _clientMessage.type = type;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_UnityAD, _clientMessage);
    }

    IEnumerator ShowAD()
    {
        // The video plays with no completion callback, so nothing is sent back here. The vitality
        // arrives through CallBack_Protobuf_UpdateVitality.
        yield return new WaitForSeconds(0.5f);

        Singleton<MopubADManager>.Instance.ShowRewardedVideo(null);
    }

    public void OnCloseOnClick()
    {
        CloseGame();
    }

    void CloseGame(bool isRestGame = false)
    {
        // Counts closes toward the interstitial ad. When ads are on and curAdGameNum has reached
        // s_adGameNum, the ad shows and the counter restarts at 1; otherwise it rises by one. With
        // s_adGameNum 3, after a reset the ad shows on every third close.
        if (ServerManager.s_adIsOpen && (PlayerData.Instance.curAdGameNum) >= ServerManager.s_adGameNum)
        {
            PlayerData.Instance.curAdGameNum = 1;
            Singleton<MopubADManager>.Instance.isShowInterstitialAd = true;
            Singleton<MopubADManager>.Instance.ShowInterstitialAd();
        }
        else
        {
            PlayerData.Instance.curAdGameNum += 1;
        }
        
        // The restart flag is stored before the game is reset and the scene changes.
        Singleton<GameLogicManager>.Instance.isRestGame = isRestGame;

        GameMain.Instance.ResetGame();
        //清理再匹配算路点用
        GameMain.Instance.ClearData(false);

        // Online games leave the room and load Title through the network library, while AI games
        // load it with SceneManager.
        if (PlayerData.Instance.isAIModel == false)
        {
            PhotonNetwork.LeaveRoom();
            PhotonNetwork.LoadLevel("Title");
        }
        else
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
        }
    }

    void Update()
    {
    }
}
