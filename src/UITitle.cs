/*
 * Drives the title screen: player name, level, head sprites and a rotatable model preview, plus
 * buttons for the other screens. A region dropdown asks the server to change region, and the reply
 * commits it. A gold-for-video button has a cooldown saved in PlayerPrefs and counted down by a
 * per-second timer. Play either starts a guided local battle or joins the lobby, and a
 * battle-begin reply switches to the room view. Server reply handlers are added in OnEnable and
 * removed in OnDisable, so both lists must stay in step.
 */
using EvroLio;
using ProtoBuf;
using ProtoCode;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using EldaTec;

/// <summary>
/// 标题界面
/// </summary>
public class UITitle : MonoBehaviour
{
    //头像
    public Image headIcon;
    //头像框
    public Image headFrame;
    //名字
    public Text nameText;
    //等级
    public Text lvText;
    //下拉列表
    public UnityEngine.UI.Dropdown dropdown;
    public Text photonText;
    //领取金币
    public Button btnGetGold;
    /// <summary>
    /// Shows either the claim-gold label or the remaining cooldown as formatted by
    /// Utils.GetTimeStr.
    /// </summary>
    public Text adText;
    public Text adGoldText;


    //当前界面
    public GameObject mainRoot;
    //房间界面
    public UIRoomNew uiRoom;
    //大厅界面
    public UILobby uiLobby;
    //携带者头像
    public GameObject modelPreview;
    //旋转头像
    public UIDraggableRotate draggableRotateTarget;

    /// <summary>
    /// Seconds left before the gold video can be claimed again; -1 means no countdown is running
    /// and the button is enabled.
    /// </summary>
    int _waitADTime;        
    /// <summary>
    /// Region picked in the dropdown; it is copied to PlayerData only when the change-server reply
    /// arrives.
    /// </summary>
    EnumPhotonRegion _curRegion;

    void Awake()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        // The timer object is reactivated if it is off, because the ad countdown depends on its
        // per-second event.
        if (!Singleton<TimerManager>.Instance.gameObject.activeSelf)
        {
            Singleton<TimerManager>.Instance.gameObject.SetActive(true);
        }
        btnGetGold.gameObject.SetActive(ServerManager.s_isShowTileAd);
        Singleton<UIManager>.Instance.OnRefreshPlayerProp();
        // The dropdown is filled before the listener is added, so setting the initial value does
        // not send a change request.
        InitDropdownData((int)PlayerData.Instance.photonRegion);
        dropdown.onValueChanged.AddListener((int a) =>
        {
            // The lambda ignores its index argument and reads the value back from the dropdown.
            DropdownValueChanage(dropdown);
        });
        SetADText();
        CheckGuideData();
        Singleton<MopubADManager>.Instance.ReqeustRewardedVideo();
    }

    void CheckGuideData()
    {
        // The guide is offered only to a level-1 player whose guide_finish pref is still 0.
        bool finish = PlayerPrefs.GetInt("guide_finish", 0) != 0;
        if(!finish && PlayerData.Instance.Level == 1)
        {
            Singleton<UIMessageBox>.Instance.ShowGuideDialog(InitGuideData);
            // isGuiding is set as soon as the dialog is shown. PlayGameOnClick then routes to the
            // guided battle unless InitGuideData clears it.
            PlayerData.Instance.isGuiding = true;
        }
        else
        {
            PlayerData.Instance.isGuiding = false;
        }
    }

    /// <summary>
    /// OK starts the title guide. Any other button clears isGuiding and saves guide_finish as 1, so
    /// CheckGuideData never offers the guide again.
    /// </summary>
    void InitGuideData(ID_BUTTON button)
    {
        if (button == ID_BUTTON.ID_OK)
        {
            AnalyticsWrapper.Instance.LogEvent("newPlayer", false);
            Singleton<UIManager>.Instance.guideManager.Init(GuideType.Title);
        }
        else
        {
            AnalyticsWrapper.Instance.LogEvent("oldPlayer", false);
            PlayerData.Instance.isGuiding = false;
            PlayerPrefs.SetInt("guide_finish", 1);
        }
    }

    /// <summary>
    /// Rebuilds the options from localized names in enum order, then selects id. For example, id 2
    /// selects and captions the third name.
    /// </summary>
    void InitDropdownData(int id)
    {
        dropdown.options.Clear();
        string[] serverList = { "IDS_NAME_SEVER_EU", "IDS_NAME_SEVER_AMERICA", "IDS_NAME_SEVER_ASIA" };
        for (int i = 0; i < serverList.Length; i++)
        {
            UnityEngine.UI.Dropdown.OptionData option = new UnityEngine.UI.Dropdown.OptionData();
            option.text = Localization.Get(serverList[i]);
            dropdown.options.Add(option);
        }
        dropdown.captionText.text = Localization.Get(serverList[id]);
        dropdown.value = id;
    }

    void DropdownValueChanage(UnityEngine.UI.Dropdown dd)
    {
        Debug.Log("value:" + dd.value);
        // The dropdown index is cast directly to the region enum, which relies on InitDropdownData
        // keeping enum order.
        this._curRegion = (EnumPhotonRegion)dd.value;
        if (this._curRegion == PlayerData.Instance.photonRegion)
        {
            return;
        }
        // The loading message stays up until CallBack_ChangePhotonServer stops it.
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SChangeServerID changeServer = new C2SChangeServerID();
        changeServer.serverID = dd.value;
        // The current app string is sent together with the requested region.
        changeServer.photonStr = PlayerData.Instance.photonAppId;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_ChangePhotonServer, changeServer);
    }

    void OnEnable()
    {
        nameText.text = PlayerData.Instance.nickName;
        lvText.text = string.Format("Lv.{0}", PlayerData.Instance.Level);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_EnterLobby, CallBack_Protobuf_EnterLobby);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_LeaveLobby, CallBack_Protobuf_LeaveLobby);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_BattleBegin, CallBack_Protobuf_BattleBegin);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_ChangePhotonServer, CallBack_ChangePhotonServer);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_GetCurrentRank, CallBack_Protobuf_GetCurrentRank);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_UnityAD, CallBack_Protobuf_UnityAD);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_UnityADFinish, CallBack_Protobuf_UnityADFinish);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_QueryVitality, CallBack_Protobuf_QueryVitality);
        // Drives the ad cooldown; OnDisable removes it again.
        Singleton<TimerManager>.Instance.OnTimerBySecond += this.OnTimerBySecond;
        AnalyticsWrapper.Instance.OpenPage("UIMain");
        InitData();
    }
    void InitData()
    {
        // Old previews are cleared first, so repeated enables do not stack models under
        // modelPreview.
        ClearAllPreviewModel();
        // The model prefab and both head sprites are resolved through item data using the role's
        // modelID, headIcon and headFrame ids.
        GameObject modelPerfab = ResourceLoader.Load(Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.modelID).modelItem) as GameObject;
        GameObject modelGo = UITools.AddChild(this.modelPreview, modelPerfab);
        headIcon.sprite = Resources.Load("UI/ugui/HeadIcon/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headIcon).icon, typeof(Sprite)) as Sprite;
        headFrame.sprite = Resources.Load("UI/ugui/HeadFrame/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headFrame).icon, typeof(Sprite)) as Sprite;
        draggableRotateTarget.target = modelGo.transform;

        // Subscribed on every enable; OnDisable takes it off again.
        uiLobby.CloseLobbyCallback += this.CloseLobbyCallback;

        GetCurrentRankInfo();
        // isRestGame is a one-shot flag. It is cleared before JoinLobby, so a later enable does
        // not join again.
        if (Singleton<GameLogicManager>.Instance.isRestGame)
        {
            Singleton<GameLogicManager>.Instance.isRestGame = false;
            JoinLobby();
        }
        // The red dot is shown while any rank red dots are pending.
        Singleton<UIManager>.Instance.redDot.SetActive(Singleton<GameLogicManager>.Instance.rankRedDots.Count != 0);
        SetADText();
    }

    void SetADText()
    {
        adGoldText.text = ServerManager.s_videoADTitleS.ToString();
        _waitADTime = -1;
        int curTimeStamp = int.Parse(Utils.GetTimeStamp(true));
        // With no saved claim time, the default is now minus the full cooldown, so the elapsed
        // time equals the cooldown and the button starts ready.
        int showAdTimeStamp = PlayerPrefs.GetInt("showAdTimeStampTitle", curTimeStamp - ServerManager.s_videoADTitleTime);
        if (curTimeStamp - showAdTimeStamp >= ServerManager.s_videoADTitleTime)
        {
            adText.text = Localization.Get("IDS_DES_CLAIM_GOLD");
            btnGetGold.enabled = true;
        }
        else
        {
            // Example: cooldown 600, saved 1000, now 1200 gives 200 elapsed, so 400 seconds remain
            // and the button is disabled.
            _waitADTime = ServerManager.s_videoADTitleTime - (curTimeStamp - showAdTimeStamp);
            adText.text = Utils.GetTimeStr(_waitADTime);
            btnGetGold.enabled = false;
        }
    }

    void GetCurrentRankInfo()
    {
        // The rank is requested only when the list is empty; the reply replaces
        // PlayerData.currentRankList.
        if (PlayerData.Instance.currentRankList.Count == 0)
        {
            C2SGetCurrentRank req = new C2SGetCurrentRank();
            req.type = 5;
            SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_GetCurrentRank, req);
        }
    }
    void OnDisable()
    {
        // The page-close event is logged only when the message center still exists.
        if (Singleton<MessageCenter>.Instance != null)
        {
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_EnterLobby, CallBack_Protobuf_EnterLobby);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_LeaveLobby, CallBack_Protobuf_LeaveLobby);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_BattleBegin, CallBack_Protobuf_BattleBegin);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_ChangePhotonServer, CallBack_ChangePhotonServer);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_GetCurrentRank, CallBack_Protobuf_GetCurrentRank);//获取当前排行榜信息
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_UnityAD, CallBack_Protobuf_UnityAD);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_UnityADFinish, CallBack_Protobuf_UnityADFinish);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_QueryVitality, CallBack_Protobuf_QueryVitality);
            AnalyticsWrapper.Instance.ClosePage("UIMain");
        }
        if (Singleton<TimerManager>.Instance != null)
        {
            Singleton<TimerManager>.Instance.OnTimerBySecond -= this.OnTimerBySecond;
        }
        uiLobby.CloseLobbyCallback -= this.CloseLobbyCallback;
    }

    void OnTimerBySecond()
    {
        // -1 means idle, so ticks do nothing until SetADText or ShowAdReward starts a countdown.
        if(_waitADTime == -1)
        {
            return;
        }
        _waitADTime--;
        // Example: at 2 the tick shows 1 second; at 1 it reaches 0, resets to -1 and re-enables
        // the button.
        if (_waitADTime <= 0)
        {
            _waitADTime = -1;
            adText.text = Localization.Get("IDS_DES_CLAIM_GOLD");
            btnGetGold.enabled = true;
        }
        else
        {
            adText.text = Utils.GetTimeStr(_waitADTime);
        }
    }

    /// <summary>
    /// The gold popup's button leads here and starts the video.
    /// </summary>
    void Callback_PlayGetGold(ID_BUTTON button)
    {
        ShowAdReward();
    }

    /// <summary>
    /// The cooldown starts when the video is shown, not when it ends. The claim time is saved as
    /// now, the full countdown is set and the button is disabled before playback.
    /// </summary>
    void ShowAdReward()
    {
        int curTimeStamp = int.Parse(Utils.GetTimeStamp(true));
        PlayerPrefs.SetInt("showAdTimeStampTitle", curTimeStamp);
        _waitADTime = ServerManager.s_videoADTitleTime;
        adText.text = Utils.GetTimeStr(_waitADTime);
        btnGetGold.enabled = false;
        Singleton<MopubADManager>.Instance.ShowRewardedVideo(AdFinishCallback);
    }

    /// <summary>
    /// Reports the finished video; CallBack_Protobuf_UnityADFinish handles the reply.
    /// </summary>
    void AdFinishCallback()
    {
        C2SSeeUnityAdFinish reqadFinish = new C2SSeeUnityAdFinish();
        reqadFinish.type = 2;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_UnityADFinish, reqadFinish);
    }

    /// <summary>
    /// Reply to OnADOnClick. The flow runs OnADOnClick, this popup, ShowAdReward, AdFinishCallback
    /// and then CallBack_Protobuf_UnityADFinish.
    /// </summary>
    void CallBack_Protobuf_UnityAD(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        Singleton<UIMessageBox>.Instance.PlayGetGold(ServerManager.s_videoADTitleS, Callback_PlayGetGold);
        AnalyticsWrapper.Instance.GetItem(true, ServerManager.s_videoADTitleS, null, 0, 0, Umeng.GA.BonusSource.Source10);
    }

    void CallBack_Protobuf_UnityADFinish(byte[] _msgData)
    {
        // The second popup shows the s_videoADTitleE amount and has no follow-up callback.
        Singleton<UIMessageBox>.Instance.PlayGetGold(ServerManager.s_videoADTitleE, null);
        AnalyticsWrapper.Instance.GetItem(true, ServerManager.s_videoADTitleE, null, 0, 0, Umeng.GA.BonusSource.Source11);
    }


    void CallBack_Protobuf_GetCurrentRank(byte[] _msgData)
    {
        S2CGetCurrentRank reply = SocketManager.ProtoBuf_Deserialize<S2CGetCurrentRank>(_msgData);
        // Replaces the cached list; the reply's type is not used.
        PlayerData.Instance.currentRankList = reply.rank;
    }
    void ClearAllPreviewModel()
    {
        // Destroy is deferred to the end of the frame, so walking children by index over
        // childCount stays valid. Only children with PlayerPreview are removed.
        for (int i = 0; i < modelPreview.transform.childCount; i++)
        {
            if (modelPreview.transform.GetChild(i).GetComponent<PlayerPreview>() != null)
            {
                Destroy(modelPreview.transform.GetChild(i).gameObject);
            }
        }
    }
    //商城
    public void StoreOnClick()
    {
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Store);
    }
    //排行榜
    public void RankOnClick()
    {
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Rank);
    }
    //体力
    public void VitalityOnClick()
    {
        // The panel opens at once, and the vitality query reply fills PlayerData.
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Vitality);
        C2SQueryVitality req = new C2SQueryVitality();
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_QueryVitality, req);
    }


    void CallBack_Protobuf_QueryVitality(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        S2CQueryVitality reply = SocketManager.ProtoBuf_Deserialize<S2CQueryVitality>(_msgData);
        // PlayGameOnClick later compares the vitality and gameConsumeVit stored here.
        PlayerData.Instance.maxCanBuyCount = reply.maxCanBuyCount;
        PlayerData.Instance.hasBuyCount = reply.hasBuyCount;
        PlayerData.Instance.nextCostSc = reply.nextCostSc;
        PlayerData.Instance.nextGotVit = reply.nextGotVit;
        PlayerData.Instance.vitRecoveryTime = reply.vitRecoveryTime;
        PlayerData.Instance.vitRecoveryPoint = reply.vitRecoveryPoint;
        PlayerData.Instance.vitMaxValue = reply.vitMaxValue;
        PlayerData.Instance.gameConsumeVit = reply.gameConsumeVit;
        PlayerData.Instance.canSeeAdCount = reply.adSeeCount;
        PlayerData.Instance.vitality = reply.vitality;
        PlayerData.Instance.vitRemainTime = reply.remVitRocTime;
    }

    //任务
    public void TaskOnClick()
    {
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Task);
    }
    //设置
    public void HeadOnClick()
    {
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Setting);
    }

    //开始游戏
    public void PlayGameOnClick()
    {
        // A guided run skips both the vitality check and the server lobby.
        if(PlayerData.Instance.isGuiding)
        {
            BattleBeginGuide();
            return;
        }
        //游戏体力
        if (PlayerData.Instance.vitality < PlayerData.Instance.gameConsumeVit)
        {
            Singleton<UIManager>.Instance.OpenUI(EnumUIType.Vitality);
            return;
        }
        JoinLobby();
    }

    public void OnADOnClick()
    {
        // The loading message stays until CallBack_Protobuf_UnityAD stops it.
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SSeeUnityAd reqad = new C2SSeeUnityAd();
        reqad.type = 2;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_UnityAD, reqad);
    }

    //加入大厅
    void JoinLobby()
    {
        // Per-match flags are reset and the start time is recorded before the request.
        // CallBack_Protobuf_EnterLobby stops the loading message and opens the lobby.
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        PlayerData.Instance.isViewSpot = false;
        PlayerData.Instance.isViewSkillSpot = false;
        PlayerData.Instance.isAttkerCheckLogic = true;
        PlayerData.Instance.isShadow = false;
        PlayerData.Instance.startGameTime = Utils.GetTimeStamp(true);
        C2SEnterLobby reqEnter = new C2SEnterLobby();
        reqEnter.serverID = (int)PlayerData.Instance.photonRegion;
        reqEnter.photonStr = PlayerData.Instance.photonAppId;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_EnterLobby, reqEnter);
    }

    /// <summary>
    /// Subscribed to uiLobby in InitData; it sends the leave request, and
    /// CallBack_Protobuf_LeaveLobby hides the lobby.
    /// </summary>
    void CloseLobbyCallback()
    {
        C2SLeaveLobby reqCloseLobby = new C2SLeaveLobby();
        reqCloseLobby.serverID = (int)PlayerData.Instance.photonRegion;
        reqCloseLobby.photonStr = PlayerData.Instance.photonAppId;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_LeaveLobby, reqCloseLobby);
    }

    /// <summary>
    /// 进入大厅
    /// </summary>
    /// <param name="_msgData"></param>
    void CallBack_Protobuf_EnterLobby(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        S2CEnterLobby reply = SocketManager.ProtoBuf_Deserialize<S2CEnterLobby>(_msgData);
        // The lobby is initialized with the reply's matchWillTime before it is shown.
        uiLobby.InitInfoData(reply.matchWillTime);
        uiLobby.gameObject.SetActive(true);
    }

    /// <summary>
    /// 离开大厅
    /// </summary>
    /// <param name="_msgData"></param>
    void CallBack_Protobuf_LeaveLobby(byte[] _msgData)
    {
        uiLobby.gameObject.SetActive(false);
    }

    /// <summary>
    /// 匹配成功
    /// </summary>
    /// <param name="_msgData"></param>
    void CallBack_Protobuf_BattleBegin(byte[] _msgData)
    {
        S2CBattleBegin reply = SocketManager.ProtoBuf_Deserialize<S2CBattleBegin>(_msgData);
        PlayerData.Instance.roomName = reply.roomID.ToString();
        PlayerData.Instance.roomPos = reply.pos;
        PlayerData.Instance.roomPlayerCount = reply.roomPersonCount;
        PlayerData.Instance.roomSumNum = reply.robotCountNum;
        // Vitality is deducted locally here rather than taken from a server value.
        PlayerData.Instance.vitality -= PlayerData.Instance.gameConsumeVit;
        PlayerData.Instance.winNum = reply.winNum;
        PlayerData.Instance.gameSumNum = reply.gameSumNum;
        PlayerData.Instance.nKillNum = reply.nKillNum;
        PlayerData.Instance.nDeadNum = reply.nDeadNum;
        // Example: roomSumNum 10 and roomPlayerCount 4 give robotNum 6.
        PlayerData.Instance.robotNum = PlayerData.Instance.roomSumNum - PlayerData.Instance.roomPlayerCount;
        if (PlayerData.Instance.OnRefreshPlayerPropCallback != null)
        {
            PlayerData.Instance.OnRefreshPlayerPropCallback();
        }
        PlayerData.Instance.randomSpeed = reply.randomSeed;
        // The room view opens before the lobby is hidden.
        SetCurrentRoom(true);
        uiLobby.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the tutorial battle without the server: a fixed room with one player and total 2, so
    /// robotNum is 1. No vitality is spent and no lobby is used.
    /// </summary>
    void BattleBeginGuide()
    {
        PlayerData.Instance.roomName = "1";
        PlayerData.Instance.roomPos = 0;
        PlayerData.Instance.roomPlayerCount = 1;
        PlayerData.Instance.roomSumNum = 2;
        PlayerData.Instance.winNum = 0;
        PlayerData.Instance.gameSumNum = 0;
        PlayerData.Instance.nKillNum = 0;
        PlayerData.Instance.nDeadNum = 0;
        PlayerData.Instance.robotNum = PlayerData.Instance.roomSumNum - PlayerData.Instance.roomPlayerCount;
        if (PlayerData.Instance.OnRefreshPlayerPropCallback != null)
        {
            PlayerData.Instance.OnRefreshPlayerPropCallback();
        }
        PlayerData.Instance.randomSpeed = 10000;
        SetCurrentRoom(true);
        AnalyticsWrapper.Instance.LogEvent("guidePlay", false);
    }

    /// <summary>
    /// Commits _curRegion only once the server answers, saves it to PlayerPrefs, then disconnects
    /// Photon.
    /// </summary>
    void CallBack_ChangePhotonServer(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        S2CChangeServerID reply = SocketManager.ProtoBuf_Deserialize<S2CChangeServerID>(_msgData);
        PlayerData.Instance.photonAppId = reply.photonStr;
        PlayerData.Instance.photonRegion = _curRegion;
        PlayerPrefs.SetInt("photonRegion", (int)PlayerData.Instance.photonRegion);
        PhotonNetwork.Disconnect();
    }

    /// <summary>
    /// Shows either the title root or the room. Only showing the room calls JoinRoom.
    /// </summary>
    public void SetCurrentRoom(bool isShowRoom)
    {
        mainRoot.SetActive(!isShowRoom);
        uiRoom.gameObject.SetActive(isShowRoom);
        if (isShowRoom)
        {
            uiRoom.JoinRoom();
        }
    }
}
