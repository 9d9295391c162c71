/*
 * Keeps client-side player state in step with the server and the clock. Start registers handlers
 * for the red-dot, error-code, prop-update and enter-game messages and for the per-second timer,
 * and OnDestroy removes each of them. Every second it refills stamina and updates the countdown
 * label. Every frame it sends a ping while connected and runs any pending reconnect event. Prop
 * and stamina changes reach the UI through Broadcast, which fires PlayerData's prop-refresh
 * callback.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoCode;

public class GameLogicManager : Singleton<GameLogicManager>
{
    /// <summary>
    /// Seconds accumulated toward the next ping. This only advances while the socket is connected.
    /// </summary>
    private float heartTime = 0;
    public string netState = string.Empty;
    public bool isRestGame = false;
    public bool isAutoRefreshProp = true;
    public Dictionary<int, int> rankRedDots = new Dictionary<int, int>();

    void Start()
    {
        MessageCenter.Instance.addObsever(ProtocolCommand.protobuf_RedDot, CallBack_Protobuf_RedDot);
        MessageCenter.Instance.addObsever(ProtocolCommand.protobuf_ErrorCode, CallBack_Protobuf_ErrorCode);
        MessageCenter.Instance.addObsever(ProtocolCommand.protobuf_UpProps, CallBack_Protobuf_UpProps);
        MessageCenter.Instance.addObsever(ProtocolCommand.protobuf_EnterGame, CallBack_Protobuf_ReconnectionGame);
        TimerManager.Instance.OnTimerBySecond += OnTimerBySecond;
    }
    void OnDestroy()
    {
        MessageCenter.Instance.removeObserver(ProtocolCommand.protobuf_RedDot, CallBack_Protobuf_RedDot);
        MessageCenter.Instance.removeObserver(ProtocolCommand.protobuf_ErrorCode, CallBack_Protobuf_ErrorCode);
        MessageCenter.Instance.removeObserver(ProtocolCommand.protobuf_UpProps, CallBack_Protobuf_UpProps);
        MessageCenter.Instance.removeObserver(ProtocolCommand.protobuf_EnterGame, CallBack_Protobuf_ReconnectionGame);
        TimerManager.Instance.OnTimerBySecond -= OnTimerBySecond;
    }

    void OnTimerBySecond()
    {
        // While below the cap the countdown runs. When it reaches zero, a batch of points is added
        // and clamped to the cap, and the countdown restarts.
        if (PlayerData.Instance.vitality < PlayerData.Instance.vitMaxValue)
        {
            // 体力恢复
            if (PlayerData.Instance.vitRemainTime <= 0)
            {
                // 恢复体力
                PlayerData.Instance.vitality += PlayerData.Instance.vitRecoveryPoint;
                // With vitality 28, a recovery of 5 and a cap of 30, vitality becomes 33 and is
                // then clamped to 30.
                if (PlayerData.Instance.vitality > PlayerData.Instance.vitMaxValue)
                {
                    PlayerData.Instance.vitality = PlayerData.Instance.vitMaxValue;
                }
                Broadcast();

                // This reset comes after Broadcast, so listeners see the new vitality while the
                // remaining time is still zero or less.
                PlayerData.Instance.vitRemainTime = PlayerData.Instance.vitRecoveryTime;
            }
            else
            {
                // 更新体力恢复剩余时间
                PlayerData.Instance.vitRemainTime -= 1;
            }

            // UIManager may have no instance, so the countdown is touched only when one exists.
            if (Singleton<UIManager>.Instance != null)
            {
                if (!Singleton<UIManager>.Instance.Countdown.activeSelf)
                {
                    Singleton<UIManager>.Instance.Countdown.gameObject.SetActive(true);
                }
                // The label shows 0 for one tick before the refill. On the refill tick it shows
                // the full recovery time.
                Singleton<UIManager>.Instance.timeText.text = Utils.GetTimeStr(PlayerData.Instance.vitRemainTime);
            }
        }
        else
        {
            // Held full at the cap so stamina spent later waits a whole period for its first point.
            PlayerData.Instance.vitRemainTime = PlayerData.Instance.vitRecoveryTime;
            if (Singleton<UIManager>.Instance != null && Singleton<UIManager>.Instance.Countdown.activeSelf)
            {
                Singleton<UIManager>.Instance.Countdown.gameObject.SetActive(false);
            }
        }
    }
    
	void Update ()
    {
        // Time.deltaTime is scaled, so the ping interval stretches when timeScale is lowered, and
        // pings stop entirely at timeScale 0.
        UpdateHeart(Time.deltaTime);
        // The flag is cleared before the event runs, so each time it is set, DoReconnectEvent
        // fires only once.
        if (SocketManager.Instance.isReConnectSucessful)
        {
            SocketManager.Instance.isReConnectSucessful = false;
            SocketManager.Instance.DoReconnectEvent();
        }
        
    }

    void UpdateHeart(float delayTime)
    {
        if (!SocketManager.Instance.IsConnceted)
        {
            return;
        }
        heartTime += delayTime;
        if (heartTime >= Const.HeartPingTime)
        {
            // Subtracting keeps the remainder. With an interval of 10 and a total of 10.3, the 0.3
            // carries toward the next ping instead of being lost.
            heartTime -= Const.HeartPingTime;
            ProtoCode.C2SPING sendPing = new ProtoCode.C2SPING();
            SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_Ping, sendPing);
        }
    }

    /// <summary>
    /// 重连游戏
    /// </summary>
    public void ReconnectionGame()
    {
        // The enter-game request is sent right after Connect. CallBack_Protobuf_ReconnectionGame
        // handles the reply and clears the loading message shown here.
        SocketManager.Instance.Connect();
        C2SEnterGame tc2sEnterGame = new C2SEnterGame();
        tc2sEnterGame.roleId = PlayerData.Instance.role_mine.roleID;
        tc2sEnterGame.serverID = (int)PlayerData.Instance.photonRegion;
        tc2sEnterGame.version = ServerManager.s_build_tag;
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_EnterGame, tc2sEnterGame);
    }

    void CallBack_Protobuf_ReconnectionGame(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();

        // The dictionary is cleared before the reply is read and then rebuilt from it. Items
        // missing from the reply are dropped, and when an itemID repeats, the first entry is kept.
        PlayerData.Instance.itemDict.Clear();
        S2CEnterGame userData = SocketManager.ProtoBuf_Deserialize<S2CEnterGame>(_msgData);
        PlayerData.Instance.photonAppId = userData.photonStr;

        foreach (var unit in userData.item)
        {
            if (!PlayerData.Instance.itemDict.ContainsKey(unit.itemID))
                PlayerData.Instance.itemDict.Add(unit.itemID, unit);
        }
    }

    void CallBack_Protobuf_ErrorCode(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();

        S2CErrorCode erroCode = SocketManager.ProtoBuf_Deserialize<S2CErrorCode>(_msgData);
        // Codes 1004 and 1011 show fixed localized texts, and 1005 requests the account's role
        // list again. Every other code is turned into a text key by Utils.GetErrorIDS.
        if (erroCode.errorCode == 1004)//昵称已存在
        {
            Singleton<UIMessageBox>.Instance.ShowMessageContent(EldaTec.Localization.Get("IDS_DES_NAME_REPETITION"), MB_TYPE.MB_SCALE_TEXT);
        }
        else if (erroCode.errorCode == 1011)//钻石不足
        {
            Singleton<UIMessageBox>.Instance.ShowMessageContent(EldaTec.Localization.Get("IDS_DES_NO_MONEY"), MB_TYPE.MB_SCALE_TEXT);
        }
        else if (erroCode.errorCode == 1005)//RoleId和AccountId不匹配
        {
            GetRoleInfo();
        }
        else
        {
            string errorStr = Utils.GetErrorIDS(erroCode.errorCode);
            Singleton<UIMessageBox>.Instance.ShowMessageContent(EldaTec.Localization.Get(errorStr), MB_TYPE.MB_SCALE_TEXT);
        }
    }

    void GetRoleInfo()
    {
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SGetRoles _cmd = new C2SGetRoles();
        _cmd.accountId = PlayerData.Instance.uid;
        Debug.Log(string.Format("[UIWelcome] GetRoleInfo... for account: {0}", _cmd.accountId));
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_GetRoles, _cmd);
    }

    void CallBack_Protobuf_UpProps(byte[] _msgData)
    {
        S2CUpProps propsData = SocketManager.ProtoBuf_Deserialize<S2CUpProps>(_msgData);

        // Gold is read before the props are written, so any change this update makes to gold shows
        // up as the difference below.
        int oldGold = PlayerData.Instance.gold;
        for (int i = 0; i < propsData.prop.Count; i++)
        {
            int index = propsData.prop[i].index;
            int newVal = propsData.prop[i].value;
            // Each entry writes one slot of props by its index. An index outside the array throws
            // and skips the remaining entries.
            PlayerData.Instance.role_mine.props[index] = newVal;
        }

        // If gold goes from 100 to 150, the gold callback gets 50 and the info callback gets 150
        // and 50. If it drops to 80, only the info callback runs, with 80 and -20.
        if (oldGold < PlayerData.Instance.gold)
        {
            if (PlayerData.Instance.OnRefreshPlayerGoldCallback != null)
            {
                PlayerData.Instance.OnRefreshPlayerGoldCallback(PlayerData.Instance.gold - oldGold);
            }
        }
        if (oldGold != PlayerData.Instance.gold && PlayerData.Instance.OnRefreshPlayerInfoCallback != null)
        {
            PlayerData.Instance.OnRefreshPlayerInfoCallback(PlayerData.Instance.gold, PlayerData.Instance.gold - oldGold);
        }
        
        // Clearing isAutoRefreshProp stops the prop-refresh callback from firing on each update
        // message.
        if (isAutoRefreshProp)
        {
            Broadcast();
        }
    }

    /// <summary>
    /// 红点
    /// </summary>
    void CallBack_Protobuf_RedDot(byte[] msgData)
    {
        // The map is rebuilt for each message, so a rank that is no longer flagged loses its dot.
        rankRedDots.Clear();
        S2CGetRankRedPoint redDot = SocketManager.ProtoBuf_Deserialize<S2CGetRankRedPoint>(msgData);
        // Keys 1 to 4 follow todayEat, todaykill, weekEat and weekKill, in that order.
        if (redDot.todayEat == 1)
        {
            AddRankRedDot(1);
        }
        if (redDot.todaykill == 1)
        {
            AddRankRedDot(2);
        }
        if (redDot.weekEat == 1)
        {
            AddRankRedDot(3);
        }
        if (redDot.weekKill == 1)
        {
            AddRankRedDot(4);
        }
        if (RankListController.instance != null)
        {
            RankListController.instance.IsShowRedDot(rankRedDots);
            RankListController.instance.rankAwardButton.GetComponent<RankAwardButton>().IsShowRedButton();
        }
        if (Singleton<UIManager>.Instance != null)
        {
            // The main red dot shows when any of the four flags was 1.
            Singleton<UIManager>.Instance.redDot.SetActive(rankRedDots.Count != 0);
        }




    }

    void AddRankRedDot(int key)
    {
        // The stored value is always 1, since only the key's presence matters. A repeated key is
        // ignored.
        if (!rankRedDots.ContainsKey(key))
        {
            rankRedDots.Add(key, 1);
        }
    }
    public void Broadcast()
    {
        // Does nothing when no listener is set.
        if (PlayerData.Instance.OnRefreshPlayerPropCallback != null)
        {
            PlayerData.Instance.OnRefreshPlayerPropCallback();
        }
    }
}
