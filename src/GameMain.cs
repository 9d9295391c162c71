/*
 * Runs one battle-royale match scene for either an offline game against locally simulated bots
 * (PlayerData.isAIModel) or a Photon room shared with other players. Awake and Start build the
 * match in a fixed order: bot names and poison-ring centres first, then the local player, the
 * seeded item layout and the bots, so later steps can use the player's id and the shuffled spawn
 * slots. Most networked actions follow one pattern: a public method does the work locally through
 * a "Loc" method, then sends the matching [PunRPC] method to the other clients or to the master
 * client; in offline mode the RPC is skipped. Map items, players, bots and kill records are kept
 * in id-keyed dictionaries that the HUD text, the game-over check and the death-drop flow all
 * read.
 */
using EldaTec;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using EvroLio;
using EvroLio.Utils;
using EvroLio.RuntimeDataProtection;
using Random = UnityEngine.Random;

/// <summary>
/// Scene-level controller reached through Instance; the PhotonView from Photon.MonoBehaviour
/// carries every RPC sent from here.
/// </summary>
public class GameMain : Photon.MonoBehaviour
{
    /// <summary>
    /// Cached by the Instance getter; it is never cleared here, so a destroyed GameMain is only
    /// found again once Unity's null check reports it gone.
    /// </summary>
    private static GameMain _instance;

    /// <summary>
    /// Lazy caches filled from the child hierarchy on first access; _grassPosSlots can also be
    /// narrowed later by SetGrassPosSlots.
    /// </summary>
    private List<PlayerBirthInfo> _posSlots;
    private List<PlayerBirthInfo> _grassPosSlots;
    private ItemPosInfo[] _itemSlots;

    public Transform playerRoot;
    public UIGameResult uiGameResult;
    public GameObject goodsRoot;
    public GameObject poisonEffect;
    public GameObject bulletRoot;
    public GameObject killTipsRoot;
    public GameObject killInfoPrefab;
    public Image cancelSkill;
    public SmallMap smallMap;
    public CureInfo cureInfo;
    public GameObject playerPosRoot;
    public GameObject aiPlayerPosRoot;
    public GameObject itemPosRoot;
    public GameObject spot;
    public Camera uiCamera;

    /// <summary>
    /// Shuffled copy of posSlots. Players spawn from its end and locally created bots from its
    /// start, so the two groups only share a slot when together they outnumber the slots.
    /// </summary>
    private List<PlayerBirthInfo> realPosSlots = new List<PlayerBirthInfo>();
    [HideInInspector]
    public PlayerActor localPlayerActor;
    [HideInInspector]
    public SkillAssist skillAssist;
    [HideInInspector]
    public List<GameObject> skillIconList = new List<GameObject>();

    [HideInInspector]
    public CameraFollow cameraFollow;
    /// <summary>
    /// Starts at 1 so the first Update already reaches the one-second threshold and shows the ping
    /// at once.
    /// </summary>
    private float elapsedTime = 1.0f;
    [HideInInspector]
    public CameraShakeEffect cameraShakeEffect;
    [HideInInspector]
    public CameraStretch cameraStretch;

    public bool isCameraShake = false;
    string killName = string.Empty;
    public int killNum;

    public GameObject netReconnected;
    public Text netReconnectedText;
    public GameObject roomInfo;
    public Text roomNoText;

    private int rank;
    private bool isWin;
    /// <summary>
    /// Largest player-plus-bot total seen. RefreshAliveNum only raises it, and GameResult shows it
    /// as the match size.
    /// </summary>
    private int maxPlayerNum;
    public bool isShowResult = false;
    public bool isPressSkill = false;
    public int umDeadWay;
    //umeng data
    public Dictionary<string, int> umWeaponUseDict = new Dictionary<string, int>();
    public Dictionary<string, int> umHitDict = new Dictionary<string, int>();

    /// <summary>
    /// On-screen kill labels in creation order; HideKillInfo destroys the oldest one.
    /// </summary>
    public Queue<GameObject> killInfoLabelQuene = new Queue<GameObject>();
    /// <summary>
    /// Remote players keyed by role id; RefreshHp and RefreshDurabilityLoc fall back to it when the
    /// id is not the local player's.
    /// </summary>
    public Dictionary<int, PlayerActor> serverPlayerActorDict = new Dictionary<int, PlayerActor>();
    /// <summary>
    /// Killer role id mapped to the nicknames of everyone that killer has killed; the list length
    /// is that actor's kill count.
    /// </summary>
    public Dictionary<int, List<string>> killInfoDict = new Dictionary<int, List<string>>();
    /// <summary>
    /// Every item currently on the ground, keyed by item id. Drop ids are chosen by probing this
    /// dictionary for a free key.
    /// </summary>
    public Dictionary<int, MapCell> mapCellDict = new Dictionary<int, MapCell>();
    /// <summary>
    /// Bots keyed by their role id, which is a bot index plus roomPlayerCount. Its Count is used as
    /// the number of living bots.
    /// </summary>
    public Dictionary<int, AIActor> aiActorDict = new Dictionary<int, AIActor>();
    //引导
    public PlayerBirthInfo guidePlayerBirthInfo;
    public PlayerBirthInfo guideAIBirthInfo;
    public GuideItemInfo guideItemInfo;
    public GameObject guidePath;
    public GameObject uiCanvas;
    public GuideManager guideManager;
    /// <summary>
    /// Kill-feed messages waiting to be shown; Update turns at most one into a label each second.
    /// </summary>
    Queue<string> killInfoQuene = new Queue<string>();
    Queue<string> superGodQuene = new Queue<string>();
    public UnityEngine.UI.Text playerNumText;
    public UnityEngine.UI.Text aliveNumText;
    public UnityEngine.UI.Text killNumText;
    public UnityEngine.UI.Text pingLabelText;
    public UnityEngine.UI.Image pingIcon;
    public Shader translucentShader;
    public Shader invisibleShader;
    public UISkillInfo uiSkillInfo;
    //用于超神标识位
    private bool isShowSuperGod = false;

    /// <summary>
    /// Returns the cached instance, or searches the scene once with FindObjectOfType and caches the
    /// result, which may be null if no GameMain exists.
    /// </summary>
    public static GameMain Instance
    {
        get
        {
            if (_instance != null)
            {
                return _instance;
            }

            _instance = GameObject.FindObjectOfType(typeof(GameMain)) as GameMain;

            return _instance;
        }
    }

    /// <summary>
    /// Built on first read from every PlayerBirthInfo under playerPosRoot, inactive ones included,
    /// and reused afterwards.
    /// </summary>
    public List<PlayerBirthInfo> posSlots
    {
        get
        {
            if (_posSlots == null)
            {
                List<PlayerBirthInfo> posList = new List<PlayerBirthInfo>();
                PlayerBirthInfo[] slots = playerPosRoot.GetComponentsInChildren<PlayerBirthInfo>(true);
                foreach (PlayerBirthInfo pos in slots)
                {
                    posList.Add(pos);
                }
                _posSlots = posList;
            }

            return _posSlots;
        }
    }

    /// <summary>
    /// Hiding spots for bots of the Insidious type, read the same way from aiPlayerPosRoot. The
    /// setter replaces the cache, so after SetGrassPosSlots the getter returns the filtered list,
    /// even an empty one, and never rebuilds it.
    /// </summary>
    public List<PlayerBirthInfo> grassPosSlots
    {
        get
        {
            if (_grassPosSlots == null)
            {
                List<PlayerBirthInfo> posList = new List<PlayerBirthInfo>();
                PlayerBirthInfo[] slots = aiPlayerPosRoot.GetComponentsInChildren<PlayerBirthInfo>(true);
                foreach (PlayerBirthInfo pos in slots)
                {
                    posList.Add(pos);
                }
                _grassPosSlots = posList;
            }
            return _grassPosSlots;
        }
        set
        {
            _grassPosSlots = value;
        }
    }

    /// <summary>
    /// Item spawn points under itemPosRoot, inactive ones included, fetched once and cached.
    /// </summary>
    public ItemPosInfo[] itemSlots
    {
        get
        {
            if (_itemSlots == null)
            {
                _itemSlots = itemPosRoot.GetComponentsInChildren<ItemPosInfo>(true);
            }

            return _itemSlots;
        }
    }

    /// <summary>
    /// 取消技能图片位置和大小（ScreenToPoint坐标系下的）
    /// </summary>
    private Vector2 _cancelSkillPos;
    /// <summary>
    /// InitData stores the lower-left corner of the cancel image here, not its centre.
    /// </summary>
    public Vector2 cancelSkillPos
    {
        get
        {
            return _cancelSkillPos;
        }
        set
        {
            _cancelSkillPos = value;
        }
    }

    private Vector2 _cancelSkillSize;
    public Vector2 cancelSkillSize
    {
        get
        {
            return _cancelSkillSize;
        }
        set
        {
            _cancelSkillSize = value;
        }
    }

    /// <summary>
    /// Sets up state that Start relies on: the bot name list, the final offline/online mode and the
    /// poison-ring centre lists.
    /// </summary>
    void Awake()
    {
        TimerManager.Instance.gameObject.SetActive(false);
        MopubADManager.Instance.isShowInterstitialAd = false;
        // Names are drawn before the mode check, so both the offline and the cross-client bot
        // setup in Start can index aiNameList.
        InitAIPlayerInRoom();
        // A networked match with no room, or with only this player in it, is turned into an
        // offline match, so everything after this runs without RPCs.
        if (!PlayerData.Instance.isAIModel)
        {
            if (PhotonNetwork.room == null || PhotonNetwork.room.PlayerCount == 1)
            {
                PlayerData.Instance.isAIModel = true;
            }
        }

        // bigPosList is emptied because InitPoisonRingData appends to it; smallPosList is not
        // cleared here.
        if (PoisonRingManager.Instance != null && PoisonRingManager.Instance.bigPosList.Count > 0)
            PoisonRingManager.Instance.bigPosList.Clear();

        // 隐藏医疗的Info
        this.HideCureInfo();

        // Must run before Start, since InitMapData starts the ring, and PoisonRingManager has to
        // be present here.
        this.InitPoisonRingData();

        isCameraShake = false;
        cameraFollow = Camera.main.GetComponent<CameraFollow>();
        cameraShakeEffect = Camera.main.GetComponent<CameraShakeEffect>();
        // Removed again in ClearData; it lets isCameraShake drop back to false when the shake
        // effect ends.
        cameraShakeEffect.OnShakeStopCallback += StopCameraShake;
        cameraStretch = Camera.main.GetComponent<CameraStretch>();
    }

   
    /// <summary>
    /// Keeps drawing random robot nicknames and adds only ones not already in the list, so it ends
    /// with robotNum distinct names. The loop has no other exit, so it needs at least robotNum
    /// different names available.
    /// </summary>
    private void InitAIPlayerInRoom()
    {
        int num = 0;
        PlayerData.Instance.aiNameList.Clear();
        while (PlayerData.Instance.aiNameList.Count < PlayerData.Instance.robotNum)
        {
            string aiName = Singleton<DataManager>.Instance.GetRandomRobotNickName();
            bool isSamesNickName = PlayerData.Instance.aiNameList.Contains(aiName);
            if (!isSamesNickName)
            {
                PlayerData.Instance.aiNameList.Add(aiName);
                num++;
            }
        }
    }

    /// <summary>
    /// Builds the match in a dependent order: InitData creates the local player and the shuffled
    /// slots, InitMapData places items and starts the ring, then bots are created with the player's
    /// id as their master.
    /// </summary>
    void Start()
    {

        if (PlayerData.Instance.isGuiding) {
            GameObject uiGuidePathOp = ResourceLoader.Load("Prefabs/UIGuideInMap") as GameObject;
            EldaTec.UITools.AddChild(uiCanvas, uiGuidePathOp);
        }

        isShowResult = false;
        PlayerData.Instance.enterGameTime = Utils.GetTimeStamp();
        // InitData sets realPosSlots and localPlayerActor, and both bot setup methods below read
        // them.
        InitData();
        InitMapData();
        if (PlayerData.Instance.isAIModel)
        {
            InitAIActorData();
            // Offline the match size is every bot plus the local player, e.g. 9 bots gives "/10".
            maxPlayerNum = aiActorDict.Count + 1;

            Dictionary<string, object> parm = new Dictionary<string, object>();
            parm.Add("isAI", true);
            AnalyticsWrapper.Instance.LogEvent("ai_model", parm);

            this.playerNumText.text = "/" + maxPlayerNum.ToString();
        }
        else
        {
            InitCrossAIActorData();

            if (PhotonNetwork.isMasterClient)
            {
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("isAI", false);
                AnalyticsWrapper.Instance.LogEvent("ai_model", parm);
            }

            if (!PlayerData.Instance.isAIModel && PhotonNetwork.isMasterClient)
            {
                Dictionary<string, object> parm = new Dictionary<string, object>();
                parm.Add("num", PhotonNetwork.room.PlayerCount);
                AnalyticsWrapper.Instance.LogEvent("room_player_num", parm);
            }

            // Online, each client counts room players plus the bots it knows so far; bots arriving
            // later through GenerateCrossAIActorDataRPC recompute this.
            maxPlayerNum = PhotonNetwork.room.PlayerCount + aiActorDict.Count;
            this.playerNumText.text = "/" + maxPlayerNum.ToString();
        }
        roomInfo.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.StopAudioSFX();
        }
    }

    /// <summary>
    /// Ends the match as a win when at most one participant remains. Online that is room players
    /// plus bots, so a lone player with no bots left wins. Offline it happens once every bot is
    /// gone.
    /// </summary>
    public void CheckGameOver()
    {
        if (!PlayerData.Instance.isAIModel)
        {
            if (PhotonNetwork.room != null && (PhotonNetwork.room.PlayerCount + aiActorDict.Count) <= 1)
            {
                GameResult(true);
            }
        }
        else
        {
            if (aiActorDict.Count == 0)
            {
                GameResult(true);
            }
        }
    }

    public void ResetGame()
    {
        SoundManager.Instance.StopAudioPlayerRunSFX();
        SoundManager.Instance.StopAuioBGM();
    }

    void Update()
    {
        //玩家ping值一秒更新一次
        elapsedTime += Time.deltaTime;
        // Subtracting 1 instead of resetting to 0 keeps the average rate at once per second even
        // when frames overshoot, e.g. 1.02 leaves 0.02 for the next interval.
        if (elapsedTime >= 1)
        {
            elapsedTime--;
            GetPingInfo();
            if (killInfoQuene.Count > 0)
            {
                DelayShowKillInfo(killInfoQuene.Dequeue());
            }
        }
    }

    /// <summary>
    /// 由手雷引起的抖动
    /// </summary>
    public void PlayCameraShake()
    {
        isCameraShake = true;
        cameraShakeEffect.StartShakeEffect();
    }

    /// <summary>
    /// 停止自身所引起的抖动
    /// </summary>
    public void StopCameraShake()
    {
        isCameraShake = false;
    }

    /// <summary>
    /// 播放拉伸视距行为
    /// </summary>
    public void PlayCameraStretch()
    {
        cameraStretch.PlayStretch();
    }

    /// <summary>
    /// 复原拉伸视距
    /// </summary>
    public void RestoreCameraStretch()
    {
        cameraStretch.RestoreCamera();
    }

    /// <summary>
    /// Runs only online when this client is the last one in the room. Each bot whose masterID
    /// differs from the local id and is not in aiIdList is handed to the local player and simulated
    /// locally. It is also removed from otherAiIdList, so it is no longer treated as another
    /// client's bot.
    /// </summary>
    void DoRobotAllotLogic()
    {
        if (!PlayerData.Instance.isAIModel && PhotonNetwork.room.PlayerCount == 1)
        {
            foreach (AIActor ai in aiActorDict.Values)
            {
                int masterID = ai.roleData.masterID;
                if (masterID != localPlayerActor.roleData.id)
                {
                    if (!localPlayerActor.aiIdList.Contains(masterID))
                    {
                        ai.roleData.masterID = localPlayerActor.roleData.id;
                        ai.isLocAI = true;
                        ai.ResetMaster();
                        localPlayerActor.aiIdList.Add(ai.roleData.id);
                    }

                    if (localPlayerActor.otherAiIdList.Contains(ai.roleData.id))
                    {
                        localPlayerActor.otherAiIdList.Remove(ai.roleData.id);
                    }
                }
            }
        }
    }


    //网络表示,玩家掉线
    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        // PUN callback for a player leaving. The local HUD and game-over check update first, bots
        // are reassigned if this client is now alone, and then the other clients are told to
        // recount too.
        OnPlayerDroppedLoc();
        DoRobotAllotLogic();
        photonView.RPC("OnPlayerDroppedRPC", PhotonTargets.Others);
    }

    //玩家掉线
    [PunRPC]
    void OnPlayerDroppedRPC()
    {
        OnPlayerDroppedLoc();
    }

    /// <summary>
    /// Recounts the living total and may end the match, since a departure can leave one
    /// participant.
    /// </summary>
    void OnPlayerDroppedLoc()
    {
        RefreshAliveNum();
        CheckGameOver();
    }

    /// <summary>
    /// 场景中技能物品的生成控制
    /// </summary>
    [PunRPC]
    public void DropSkillMasterClientRPC(string itemId, Vector3 pos, int num, string subItemJson = "")
    {
        // Reached by other clients' drop requests, which are sent to the master client so that
        // only one client picks the new item id.
        DropSkillMasterClientLoc(itemId, pos, num, subItemJson);
    }

    /// <summary>
    /// Picks a free item id, places the item locally and, online, tells every other client to place
    /// it with the same id. Example: keys {1,2,3} give Count 3 and try id 4; keys {1,2,4} also try
    /// 4, find it taken, and use 5.
    /// </summary>
    public void DropSkillMasterClientLoc(string itemId, Vector3 pos, int num, string subItemJson = "")
    {
        int id = mapCellDict.Count + 1;
        while (mapCellDict.ContainsKey(id))
        {
            id++;
            if (!mapCellDict.ContainsKey(id))
            {
                break;
            }
        }

        // isDropItem true makes each copy briefly toggle the new object off and on, unlike the
        // seeded map items.
        PutItemToMapRPCLoc(id, itemId, pos, num, true, subItemJson);
        if (!PlayerData.Instance.isAIModel)
        {
            photonView.RPC("PutItemToMapRPC", PhotonTargets.Others, id, itemId, pos, num, true, subItemJson);
        }
    }

    /// <summary>
    /// Unpacks a box: if the id is still on the map, each JSON entry is dropped at a grid position
    /// around the box, then the box itself is removed everywhere. If the id is already gone,
    /// nothing happens, so a box opened twice is not emptied twice.
    /// </summary>
    public void OpenBoxMasterClient(int id, Vector3 pos, string itemJson)
    {

        if (mapCellDict.ContainsKey(id))
        {
            if (!string.IsNullOrEmpty(itemJson))
            {
                // Entry i goes to pList[i], so entries past the number of positions
                // NineLatticeData returns are not dropped.
                List<Vector3> pList = Utils.NineLatticeData(pos);
                Hashtable data = (Hashtable)FCJson.jsonDecode(itemJson);
                Hashtable item = (Hashtable)data["item"];
                for (int i = 0; i < item.Count; i++)
                {
                    // Entry keys are looked up as the strings "0", "1", ... because
                    // DropBoxMasterClient numbers them 0 upward and JSON object keys are strings.
                    Hashtable itemInfo = (Hashtable)item[i.ToString()];
                    if (itemInfo != null && i < pList.Count)
                    {
                        string itemId = itemInfo["id"] as string;
                        int itemNum = (int)itemInfo["n"];
                        if (PlayerData.Instance.isAIModel)
                        {
                            DropSkillMasterClientLoc(itemId, pList[i], itemNum);
                        }
                        else
                        {
                            photonView.RPC("DropSkillMasterClientRPC", PhotonTargets.MasterClient, itemId, pList[i], itemNum, string.Empty);
                        }
                    }
                }
            }
            // Runs even when itemJson is empty, so an empty box is still removed.
            RemoveItemToMap(id);
        }
    }

    /// <summary>
    /// 把道具放到地图上，并且要加到mapCellDic里面报备
    /// </summary>
    [PunRPC]
    public void PutItemToMapRPC(int id, string itemId, Vector3 pos, int num, bool isDropItem, string itemJson = "")
    {
        PutItemToMapRPCLoc(id, itemId, pos, num, isDropItem, itemJson);
    }

    /// <summary>
    /// Creates the pickup object on this client and registers it under the given id. The same id
    /// must be used on every client so later RemoveItemToMapRPC calls reach the right object.
    /// </summary>
    void PutItemToMapRPCLoc(int id, string itemId, Vector3 pos, int num, bool isDropItem, string itemJson = "")
    {
        GameObject goodsPrefab = ResourceLoader.Load("Prefabs/Icon/Goods") as GameObject;
        GameObject goods = NGUITools.AddChild(goodsRoot.gameObject, goodsPrefab);
        // Height is forced to a fixed ground level, ignoring the y the caller sent.
        pos = new Vector3(pos.x, 15.23f, pos.z);
        goods.transform.position = pos;
        MapCell mapCell = goods.GetComponent<MapCell>();
        mapCell.InitCellData(Singleton<DataManager>.Instance.itemDataList.itemDict[itemId], id, num, itemJson);
        // If the id is already registered, the new object still appears but is not tracked, so
        // remove calls for that id will not destroy it.
        if (!mapCellDict.ContainsKey(mapCell.id))
        {
            mapCellDict.Add(mapCell.id, mapCell);
        }
        if (itemId == "grenade")
        {
            goods.transform.localScale = new Vector3(2, 2, 2);
        }
        else if (itemId == "handgun")
        {
            goods.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }

        // Only items dropped during play take this path; the seeded map items skip it.
        if (isDropItem)
        {
            StartCoroutine(RestItemBoxCollider(goods));
        }
    }

    /// <summary>
    /// Deactivating and reactivating makes Unity run OnDisable and OnEnable on the item's
    /// components again after 0.1 seconds.
    /// </summary>
    IEnumerator RestItemBoxCollider(GameObject item)
    {
        item.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        item.SetActive(true);
    }

    /// <summary>
    /// 拾取物品之后把地图上的东西移除
    /// </summary>
    [PunRPC]
    public void RemoveItemToMapRPC(int id)
    {
        RemoveItemToMapLoc(id);
    }

    /// <summary>
    /// Ignores unknown ids, so a remove that arrives twice or for an item already picked up does
    /// nothing.
    /// </summary>
    void RemoveItemToMapLoc(int id)
    {
        if (mapCellDict.ContainsKey(id))
        {
            Destroy(mapCellDict[id].gameObject);
            mapCellDict.Remove(id);
        }
    }

    /// <summary>
    /// 刷新耐久值
    /// </summary>
    [PunRPC]
    void RefreshDurabilityRPC(int id, string itemId, int durability)
    {
        RefreshDurabilityLoc(id, itemId, durability);
    }

    /// <summary>
    /// Applies a new durability to the local player or to a known remote player; ids matching
    /// neither, such as bots, are ignored.
    /// </summary>
    void RefreshDurabilityLoc(int id, string itemId, int durability)
    {
        if (localPlayerActor.roleData.id == id)
        {
            localPlayerActor.roleData.Durability = durability;
            // Slot 6 of weaponIconStateDict records the item whose durability is tracked;
            // DroppedReConnect reads it back from there.
            localPlayerActor.roleData.weaponIconStateDict[6] = itemId;
            if (localPlayerActor.roleData.uiButtonDict.ContainsKey(itemId))
            {
                localPlayerActor.roleData.uiButtonDict[itemId].RefreshNum(durability);
            }
        }
        else
        {
            if (serverPlayerActorDict.ContainsKey(id))
            {
                serverPlayerActorDict[id].roleData.Durability = durability;
                serverPlayerActorDict[id].roleData.weaponIconStateDict[6] = itemId;
                if (serverPlayerActorDict[id].roleData.uiButtonDict.ContainsKey(itemId))
                {
                    serverPlayerActorDict[id].roleData.uiButtonDict[itemId].RefreshNum(durability);
                }
            }
        }
    }


    /// <summary>
    /// Runs on clients that did not create the bot. It builds a copy with isLocAI false, so the
    /// creating client stays in control, and loads its weapons from the JSON the creator produced.
    /// </summary>
    [PunRPC]
    void GenerateCrossAIActorDataRPC(int id, int masterID, Vector3 pos, string name, int robotTypeId, string _weaponDataJson, int _robotLootType)
    {
        string outJson = null;
        GameObject roleAIPrefab = ResourceLoader.Load("Prefabs/Role/AIRole") as GameObject;
        // The loaded prefab is positioned before being copied, so the new child starts at the
        // spawn point.
        roleAIPrefab.transform.position = pos;
        GameObject aiObj = NGUITools.AddChild(playerRoot.gameObject, roleAIPrefab);
        AIActor aiActor = aiObj.GetComponent<AIActor>();
        aiActor.robotLootType = _robotLootType;
        aiActor.InitAIData(id, name, pos, masterID, out outJson, false);
        aiActor.isLocAI = false;
        aiActor.roleInfo.gameObject.SetActive(false);

        RobotTypeData robotTypeData = Singleton<DataManager>.Instance.robotTypeList.GetRobotTypeDataById(robotTypeId);
        if (robotTypeData != null)
        {
            aiActor.robotTypeData = robotTypeData;            
        }

        // The JSON is expected to hold a "weapon" object whose entries are keyed "0", "1", ...,
        // each with an item "id" and a durability "n".
        Hashtable data = (Hashtable)FCJson.jsonDecode(_weaponDataJson);
        Hashtable weapon = (Hashtable)data["weapon"];
        for (int i = 0; i < weapon.Count; i++)
        {
            Hashtable weaponInfo = (Hashtable)weapon[i.ToString()];
            if (weaponInfo != null)
            {
                string itemID = weaponInfo["id"] as string;
                int durability = (int)weaponInfo["n"];
                aiActor.PushWeaponData(itemID, durability);
            }
        }
        // Add throws if this bot id already exists here, so each bot must be announced only once
        // per client.
        this.aiActorDict.Add(id, aiActor);
        localPlayerActor.otherAiIdList.Add(id);
        // Recomputed because remote bots arrive after Start has already set the total.
        maxPlayerNum = PhotonNetwork.room.PlayerCount + aiActorDict.Count;
        RefreshAliveNum(0);
        RefreshKillNumber();
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {

    }

    /// <summary>
    /// Resets every per-match dictionary, creates the local player and measures the cancel-skill
    /// area before hiding it. It has to run before any bot setup.
    /// </summary>
    void InitData()
    {
        PhotonManager.instance.curPhotonState = EnumPhotonState.Game;
        killInfoLabelQuene.Clear();
        serverPlayerActorDict.Clear();
        killInfoDict.Clear();
        mapCellDict.Clear();
        aiActorDict.Clear();

        InitSkillData();
        InitPlayerRole();

        if (PlayerData.Instance.isViewSpot)
        {
            ShowHouseSpotLight();
        }
        // The cancel image's centre is projected to screen space through the UI camera, then half
        // the size is subtracted to get the lower-left corner. Example: centre (500,100) and size
        // (80,60) give (460,70).
        this.cancelSkillSize = new Vector2(this.cancelSkill.rectTransform.rect.width, this.cancelSkill.rectTransform.rect.height);
        var cancelPos = uiCamera.WorldToScreenPoint(this.cancelSkill.transform.position);
        this.cancelSkillPos = new Vector2(cancelPos.x - this.cancelSkillSize.x / 2, cancelPos.y - this.cancelSkillSize.y / 2);
        this.cancelSkill.gameObject.SetActive(false);
        RefreshKillNumber();
        PlayerData.Instance.grenadeKillNum = 0;
        PlayerData.Instance.potionUseNum = 0;
    }

    void InitSkillData()
    {

    }

    /// <summary>
    /// Shuffles the spawn slots with a System.Random seeded from randomSpeed, so clients with the
    /// same seed get the same order, then creates the local player.
    /// </summary>
    void InitPlayerRole()
    {
        // A fresh generator with the same seed is created again in InitRefreshItemData and
        // InitPoisonRingData, so each of those sequences starts from the beginning.
        System.Random random = new System.Random(PlayerData.Instance.randomSpeed);
        realPosSlots = Utils.ShuffleList(random, posSlots);

        GameObject playObj = null;
        string role_mine = Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.modelID).var2;
        if (!PlayerData.Instance.isAIModel)
        {
            if (PlayerData.Instance.isGuiding)
            {
                playObj = PhotonNetwork.Instantiate(role_mine, guidePlayerBirthInfo.transform.position, Quaternion.identity, 0);
            }
            else
            {
                // Players take slots from the end by room position. Example: 20 slots and roomPos
                // 2 give index 17; roomPos must be below the slot count.
                playObj = PhotonNetwork.Instantiate(role_mine, realPosSlots[realPosSlots.Count - 1 - PlayerData.Instance.roomPos].transform.position, Quaternion.identity, 0);
            }
            playObj.transform.parent = playerRoot;
        }
        else
        {
            GameObject roleMinePrefab = ResourceLoader.Load(role_mine) as GameObject;
            playObj = EldaTec.UITools.AddChild(playerRoot.gameObject, roleMinePrefab);
        }

        playObj.name = PlayerData.Instance.nickName;

        localPlayerActor = playObj.GetComponent<PlayerActor>();
        localPlayerActor.actor.isWalkAudio = true;

        // Offline the player is created with a plain local instantiate and moved afterwards, since
        // it was not spawned at a position.
        if (PlayerData.Instance.isAIModel)
        {
            if (PlayerData.Instance.isGuiding)
            {
                localPlayerActor.transform.position = guidePlayerBirthInfo.transform.position;
            }
            else
            {
                localPlayerActor.transform.position = realPosSlots[realPosSlots.Count - 1 - PlayerData.Instance.roomPos].transform.position;
            }

            localPlayerActor.transform.rotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Gives an actor the two built-in actions: "fist" in slot 0 and "roll" in slot 4, each with
    /// count 1 and its own button. The dictionary Add calls throw if this runs twice for the same
    /// actor.
    /// </summary>
    public void InitNormalSkill(PlayerActor playerActor)
    {
        string[] normalAttck = new string[] { "fist", "roll" };
        int[] itemPos = new int[] { 0, 4 };
        GameObject skillBtn = ResourceLoader.Load("Prefabs/UISkillButton") as GameObject;
        int i = 0;
        foreach (string item in normalAttck)
        {
            UISkillButton uiSkillBtn = NGUITools.AddChild(uiSkillInfo.skillLayer.gameObject, skillBtn).GetComponent<UISkillButton>();
            uiSkillBtn.InitSkillInfo(item, uiSkillInfo.iconList[itemPos[i]].transform.localPosition, Singleton<DataManager>.Instance.itemDataList.itemDict[item].stack, itemPos[i], true);
            // Count and button are keyed by item id, and the slot map stores the item id, so later
            // pickups can find and refill them.
            playerActor.roleData.itemNumDict.Add(item, 1);
            uiSkillBtn.RefreshNum(1);
            playerActor.roleData.uiButtonDict.Add(item, uiSkillBtn);
            playerActor.SetActorWeaponModel(item);
            playerActor.roleData.weaponIconStateDict[itemPos[i]] = item;
            i++;
        }
    }

    /// <summary>
    /// Destroys the local player and clears match statistics. With isDisConnetion the player's
    /// callbacks are detached first.
    /// </summary>
    public void ClearData(bool isDisConnetion = false)
    {
        if (localPlayerActor != null)
        {
            if (isDisConnetion)
            {
                localPlayerActor.RemoveCallbackListener();
            }
            Destroy(localPlayerActor.gameObject);
        }

        umWeaponUseDict.Clear();
        umHitDict.Clear();
        killInfoDict.Clear();
        serverPlayerActorDict.Clear();
        if (cameraShakeEffect.OnShakeStopCallback != null)
        {
            cameraShakeEffect.OnShakeStopCallback -= StopCameraShake;
        }
    }

    /// <summary>
    /// Undoes one slot for the local player: destroys its button and clears its count, button entry
    /// and slot. The item must have a button or the lookup throws.
    /// </summary>
    public void ClearWeaponData(string itemID, int pos)
    {
        Destroy(localPlayerActor.roleData.uiButtonDict[itemID].gameObject);
        localPlayerActor.roleData.itemNumDict.Remove(itemID);
        localPlayerActor.roleData.uiButtonDict.Remove(itemID);
        localPlayerActor.roleData.weaponIconStateDict[pos] = string.Empty;
    }

    /// <summary>
    /// Removes an item locally, then online tells every other client to remove the same id.
    /// </summary>
    public void RemoveItemToMap(int id)
    {
        RemoveItemToMapLoc(id);
        if (!PlayerData.Instance.isAIModel)
        {
            photonView.RPC("RemoveItemToMapRPC", PhotonTargets.Others, id);
        }
    }

    /// <summary>
    /// The poison ring is not started during the guide match.
    /// </summary>
    void InitMapData()
    {
        InitRefreshItemData();
        if (!PlayerData.Instance.isGuiding)
        {
            PoisonRingManager.Instance.StartPoisonRing();
        }
    }

    //系统刷新道具配置
    void InitRefreshItemData()
    {
        // Seeded like the spawn shuffle, so clients with the same randomSpeed get the same item
        // layout without sending it.
        System.Random random = new System.Random(PlayerData.Instance.randomSpeed);
        int index = 0;

        // The guide match uses only the single guide item point; in normal matches that point is
        // hidden and every item slot is rolled.
        if (PlayerData.Instance.isGuiding)
        {
            EnumRefreshID refreshID = guideItemInfo.refreshID;
            string groupId = GenerateRefreshGruopID(random, refreshID);
            if (groupId != string.Empty && groupId != "empty")
            {
                GenerateRefrehItem(guideItemInfo.transform.position, random, index, groupId);
            }
        }
        else
        {
            guideItemInfo.gameObject.SetActive(false);
            foreach (ItemPosInfo itemInfo in itemSlots)
            {
                EnumRefreshID refreshID = itemInfo.refreshID;
                string groupId = GenerateRefreshGruopID(random, refreshID);
                // A roll can return the group "empty", or an empty string when nothing matched,
                // and both leave the slot bare.
                if (groupId != string.Empty && groupId != "empty")
                {
                    GenerateRefrehItem(itemInfo.transform.position, random, index, groupId);
                    index++;
                }
            }
        }
    }

    /// <summary>
    /// Weighted choice of an item group for a spawn point. Example: weights [3,1,6] sum to 10,
    /// Next(1,11) returns 1..10, and 1-3 pick group 0, 4 picks group 1, 5-10 pick group 2.
    /// </summary>
    string GenerateRefreshGruopID(System.Random random, EnumRefreshID id)
    {
        string textGruopID = string.Empty;
        ItemRefreshIdData itemRefreshIdConfig = Singleton<DataManager>.Instance.itemRefreshIdList.itemRefreshIdDict[id];
        int sumNum = 0;
        for (int i = 0; i < itemRefreshIdConfig.weight.Length; ++i)
        {
            sumNum += itemRefreshIdConfig.weight[i];
        }

        // With all weights zero, Next(1,1) returns 1, no running sum reaches it and the empty
        // string is returned.
        int randomNum = random.Next(1, sumNum + 1);
        int sumPos = 0;
        for (int i = 0; i < itemRefreshIdConfig.weight.Length; ++i)
        {
            sumPos += itemRefreshIdConfig.weight[i];
            if (randomNum <= sumPos)
            {
                textGruopID = itemRefreshIdConfig.group[i];
                break;
            }
        }

        return textGruopID;
    }

    /// <summary>
    /// Weighted choice of one item inside a group, with the same cumulative scheme as
    /// GenerateRefreshGruopID, using the same generator so the draws stay in step across clients.
    /// </summary>
    void GenerateRefrehItem(Vector3 itemPosInfo, System.Random random, int id, string groupId)
    {
        string itemID = string.Empty;
        ItemRefreshGroupData itemRefreshGroupIdConfig = Singleton<DataManager>.Instance.itemRefreshGroupList.itemRefreshGroupDict[groupId];
        int sum = 0;
        for (int i = 0; i < itemRefreshGroupIdConfig.weight.Length; ++i)
        {
            sum += itemRefreshGroupIdConfig.weight[i];
        }

        int randomNum = random.Next(1, sum + 1);
        int sumPos = 0;
        for (int i = 0; i < itemRefreshGroupIdConfig.weight.Length; ++i)
        {
            sumPos += itemRefreshGroupIdConfig.weight[i];
            if (randomNum <= sumPos)
            {
                itemID = itemRefreshGroupIdConfig.item[i];
                break;
            }
        }

        if (itemID != string.Empty)
        {
            PutItemToMapLoc(itemPosInfo, id, itemID);
        }

    }

    /// <summary>
    /// Places a seeded item locally only; every client builds the same items from the shared seed,
    /// so no RPC is sent.
    /// </summary>
    void PutItemToMapLoc(Vector3 itemPosInfo, int id, string itemId)
    {
        GameObject goodsPrefab = ResourceLoader.Load("Prefabs/Icon/Goods") as GameObject;
        GameObject goods = NGUITools.AddChild(goodsRoot.gameObject, goodsPrefab);
        ItemData itemConfig = Singleton<DataManager>.Instance.itemDataList.itemDict[itemId];
        int num = 1;
        if (itemConfig.type == EnumItemType.Skill)
        {
            // Skill items use var2 as their amount, with "-1" counted as 1; armor uses var1;
            // anything else gets 1.
            num = int.Parse(itemConfig.var2 == "-1" ? "1" : itemConfig.var2);
        }
        else if (itemConfig.type == EnumItemType.Armor)
        {
            num = itemConfig.var1;
        }

        goods.transform.position = itemPosInfo;

        if (itemId == "grenade")
        {
            goods.transform.localScale = new Vector3(2, 2, 2);
        }
        else if (itemId == "handgun")
        {
            goods.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }


        MapCell mapCell = goods.GetComponent<MapCell>();
        mapCell.InitCellData(Singleton<DataManager>.Instance.itemDataList.itemDict[itemId], id, num, null);
        if (!mapCellDict.ContainsKey(mapCell.id))
        {
            mapCellDict.Add(mapCell.id, mapCell);
        }
    }

    /// <summary>
    /// Places an item described by a MapCellData locally, using the cell's own id and position.
    /// </summary>
    void PutItemToMapLoc(MapCellData cellData)
    {
        GameObject goodsPrefab = ResourceLoader.Load("Prefabs/Icon/Goods") as GameObject;
        GameObject goods = NGUITools.AddChild(goodsRoot.gameObject, goodsPrefab);
        ItemData itemConfig = Singleton<DataManager>.Instance.itemDataList.itemDict[cellData.itemID];
        int num = 1;
        if (itemConfig.type == EnumItemType.Skill)
        {
            // var2 is parsed as it stands here, and int.Parse throws if it is not a whole number.
            num = int.Parse(itemConfig.var2);
        }
        else if (itemConfig.type == EnumItemType.Armor)
        {
            num = itemConfig.var1;
        }

        goods.transform.position = cellData.pos;
        MapCell mapCell = goods.GetComponent<MapCell>();
        mapCell.InitCellData(Singleton<DataManager>.Instance.itemDataList.itemDict[cellData.itemID], cellData.id, num, null);
        if (!mapCellDict.ContainsKey(mapCell.id))
        {
            mapCellDict.Add(mapCell.id, mapCell);
        }
    }

    /// <summary>
    /// After a 0.03 second wait, sends PutItemToMapRPC to all clients, including this one, with
    /// isDropItem false.
    /// </summary>
    IEnumerator PutItemToMap(MapCellData cellData)
    {
        yield return new WaitForSeconds(0.03f);
        ItemData itemConfig = Singleton<DataManager>.Instance.itemDataList.itemDict[cellData.itemID];
        int num = 1;
        if (itemConfig.type == EnumItemType.Skill)
        {
            num = int.Parse(itemConfig.var2);
        }
        else if (itemConfig.type == EnumItemType.Armor)
        {
            num = itemConfig.var1;
        }
        // Item JSON is left out, so receivers use the RPC's default for that parameter.
        photonView.RPC("PutItemToMapRPC", PhotonTargets.All, cellData.id, cellData.itemID, cellData.pos, num, false);
    }

    //初始化毒圈
    void InitPoisonRingData()
    {
        // Precomputes each ring stage's centres from the seeded generator: stage 1 is centred at a
        // fixed point, and each later stage starts from the previous stage's new centre. Both
        // lists get one entry per stage from 1 to MaxRing-1.
        int id = 1;
        int MaxRing = Singleton<DataManager>.Instance.poisonRingInfoList.MaxRing;
        System.Random random = new System.Random(PlayerData.Instance.randomSpeed);
        for (; id < MaxRing; id++)
        {
            PoisonRingInfoData curPoisonRingData = Singleton<DataManager>.Instance.poisonRingInfoList.GetPoisonRingInfoById(id);
            PoisonRingInfoData nextPoisonRingData = Singleton<DataManager>.Instance.poisonRingInfoList.GetPoisonRingInfoById(id + 1);
            Vector3 curBigPos = new Vector3();
            // For id > 1 the last smallPosList entry is the centre added in the previous
            // iteration.
            if (id == 1)
            {
                curBigPos = new Vector3(200, 15.05f, 200);
            }
            else
            {
                curBigPos = PoisonRingManager.Instance.smallPosList[PoisonRingManager.Instance.smallPosList.Count - 1];
            }
            PoisonRingManager.Instance.bigPosList.Add(curBigPos);
            // The offset stays within the difference of the two radii, so the smaller next circle
            // lies inside the current one.
            int chazhi = curPoisonRingData.radius - nextPoisonRingData.radius;
            // x is an integer in [-d, d), then z is drawn in thousandths within sqrt(d²-x²).
            // Example: radii 100 and 60 give d 40; x 24 gives z1 32 and z in [-32, 32).
            float x = random.Next(-chazhi, chazhi);
            float z1 = Mathf.Sqrt(chazhi * chazhi - x * x);
            int zThousandths = random.Next((int)(-z1 * 1000), (int)(z1 * 1000));
            float z2 = zThousandths / 1000f;
            PoisonRingManager.Instance.smallPosList.Add(new Vector3(curBigPos.x + x, 15.05f, curBigPos.z + z2));
        }
    }

    //断线重连，生成角色，生成武器
    public void DroppedReConnect()
    {
        // Recreates the local player through Photon after a reconnect, at its last position and
        // facing. The old RoleData is carried over, so counts and slots survive.
        Vector3 playerPos = localPlayerActor.curPos;
        Quaternion playerRot = localPlayerActor.curRotation;
        RoleData roleData = localPlayerActor.roleData;
        string role_mine = Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.modelID).var2;
        GameObject playObj = PhotonNetwork.Instantiate(role_mine, playerPos, Quaternion.identity, 0);
        playObj.name = roleData.nickName;
        playObj.transform.parent = playerRoot;
        localPlayerActor.RemoveCallbackListener();
        localPlayerActor = playObj.GetComponent<PlayerActor>();
        localPlayerActor.roleData = roleData;
        // The role id becomes the new PhotonView id, because the respawned object has a new view.
        localPlayerActor.roleData.id = playObj.GetComponent<PhotonView>().viewID;
        localPlayerActor.roleInfo.RefeshHp(localPlayerActor.roleData.propDict[RolePropKey.Hp]);
        localPlayerActor.actor.transform.rotation = playerRot;

        // Durability is only re-sent when some positive value is recorded and slot 6 holds an
        // item.
        if (localPlayerActor.roleData.Durability > 0 && localPlayerActor.roleData.weaponIconStateDict[6] != string.Empty)
        {
            RefreshDurability(localPlayerActor.roleData.id, localPlayerActor.roleData.weaponIconStateDict[6], localPlayerActor.roleData.Durability);
        }
    }

    //多人AI初始化
    void InitCrossAIActorData()
    {
        // Splits the bots between clients by room position, rounding up. Example: 10 bots and 3
        // players give 4 each; roomPos 0 makes 0-3, roomPos 1 makes 4-7, roomPos 2 makes 8-9
        // because indexes ≥ 10 are skipped.
        int allotNum = (int)Math.Ceiling(PlayerData.Instance.robotNum * 1.0 / PlayerData.Instance.roomPlayerCount);
        for (int i = PlayerData.Instance.roomPos * allotNum; i < (PlayerData.Instance.roomPos + 1) * allotNum; i++)
        {
            //击杀次数/(死亡次数+1)
            int nKillRatio = (int)Math.Round(PlayerData.Instance.nKillNum * 1.0 / (PlayerData.Instance.nDeadNum + 1));
            // The ratio is kills / (deaths + 1), rounded, e.g. 7 kills and 2 deaths give 2. It
            // chooses the bot creation config together with wins, games played and deaths.
            RobotCreateData robotCreateData = Singleton<DataManager>.Instance.robotCreateList.GetRobotCreateData(PlayerData.Instance.winNum, PlayerData.Instance.gameSumNum, nKillRatio, PlayerData.Instance.nDeadNum);
            // UnityEngine.Random is unseeded, so the type differs per client; this is why the
            // chosen type id is sent in the RPC below.
            int rolWeight = UnityEngine.Random.Range(0, Singleton<DataManager>.Instance.robotTypeList.GetAllWeight(robotCreateData.robotTypeID));
            RobotTypeData robotTypeData = Singleton<DataManager>.Instance.robotTypeList.GetRobotTypeDataByWeight(robotCreateData.robotTypeID, rolWeight);
            // The null check on robotTypeData comes after GetAllWeight and
            // GetRobotTypeDataByWeight have already been called for every index.
            if (i < PlayerData.Instance.robotNum && robotTypeData != null)
            {
                GameObject aiPrefab = ResourceLoader.Load(robotTypeData.GetModelByWeight()) as GameObject;
                var rolePos = Vector3.zero;
                if (robotTypeData.type == EnumRobotType.Insidious)
                {
                    rolePos = grassPosSlots[i].transform.position;
                }
                else
                {
                    rolePos = realPosSlots[i].transform.position;
                }
                aiPrefab.transform.position = rolePos;
                string outJson = null;
                var aiObj = EldaTec.UITools.AddChild(playerRoot.gameObject, aiPrefab);
                var aiActor = aiObj.GetComponent<AIActor>();
                aiActor.robotTypeData = robotTypeData;
                // Bot ids start after the player ids: index i gets id i + roomPlayerCount. The
                // local player is stored as master and isLocAI makes this client simulate the bot.
                aiActor.InitAIData(i + PlayerData.Instance.roomPlayerCount, PlayerData.Instance.aiNameList[i], rolePos, localPlayerActor.roleData.id, out outJson, true);
                aiActor.roleInfo.gameObject.SetActive(false);
                this.aiActorDict.Add(i + PlayerData.Instance.roomPlayerCount, aiActor);
                aiActor.isLocAI = true;
                localPlayerActor.aiIdList.Add(i + PlayerData.Instance.roomPlayerCount);
                // outJson is produced by InitAIData and carries the bot's weapons to the other
                // clients' GenerateCrossAIActorDataRPC.
                photonView.RPC("GenerateCrossAIActorDataRPC", PhotonTargets.Others, i + PlayerData.Instance.roomPlayerCount, localPlayerActor.roleData.id, rolePos, PlayerData.Instance.aiNameList[i], robotTypeData.id, outJson, aiActor.robotLootType);
            }
        }
    }

    //生成角色
    public void InitAIActorData()
    {
        // Offline bot creation: one bot per name, each simulated locally, with the same weighted
        // type choice as the online version.
        for (int i = 0; i < PlayerData.Instance.aiNameList.Count; i++)
        {
            //击杀次数/(死亡次数+1)
            int nKillRatio = (int)Math.Round(PlayerData.Instance.nKillNum * 1.0 / (PlayerData.Instance.nDeadNum + 1));
            RobotCreateData robotCreateData = Singleton<DataManager>.Instance.robotCreateList.GetRobotCreateData(PlayerData.Instance.winNum, PlayerData.Instance.gameSumNum, nKillRatio, PlayerData.Instance.nDeadNum);
            int rolWeight = UnityEngine.Random.Range(0, Singleton<DataManager>.Instance.robotTypeList.GetAllWeight(robotCreateData.robotTypeID));
            RobotTypeData robotTypeData = Singleton<DataManager>.Instance.robotTypeList.GetRobotTypeDataByWeight(robotCreateData.robotTypeID, rolWeight);
            if (robotTypeData != null)
            {
                GameObject aiPrefab = ResourceLoader.Load(robotTypeData.GetModelByWeight()) as GameObject;
                var rolePos = Vector3.zero;
                // In the guide match every bot uses the single guide spawn point.
                if (PlayerData.Instance.isGuiding)
                {
                    rolePos = guideAIBirthInfo.transform.position;
                }
                else if (robotTypeData.type == EnumRobotType.Insidious)
                {
                    rolePos = grassPosSlots[i].transform.position;
                }
                else
                {
                    rolePos = realPosSlots[i].transform.position;
                }
                aiPrefab.transform.position = rolePos;

                string outJson = null;
                var aiObj = EldaTec.UITools.AddChild(playerRoot.gameObject, aiPrefab);
                var aiActor = aiObj.GetComponent<AIActor>();
                aiActor.robotTypeData = robotTypeData;
                aiActor.InitAIData(i + PlayerData.Instance.roomPlayerCount, PlayerData.Instance.aiNameList[i], rolePos, localPlayerActor.roleData.id, out outJson, true);
                aiActor.roleInfo.gameObject.SetActive(false);
                aiActor.isLocAI = true;
                this.aiActorDict.Add(i + PlayerData.Instance.roomPlayerCount, aiActor);
            }
            else
            {
                Debug.Log("load aiRole error !!!");
            }
        }
        // Run once after all bots exist so the alive and kill counters start correct.
        RefreshAliveNum();
        RefreshKillNumber();
    }

    /// <summary>
    /// 攻击玩家和AI掉血
    /// </summary>
    public void RefreshHp(int id, int skillID, int hp, string hitSTR, bool isHit = false)
    {
        // Subtracts damage from the local player or a remote player's HP and redraws the bar; any
        // other id is ignored. Only the local player records the hit text and shakes the camera
        // for grenade damage.
        if (localPlayerActor.roleData.id == id)
        {
            if (isHit)
            {
                localPlayerActor.roleData.hitLogList.Add(hitSTR);
            }

            if (Singleton<DataManager>.Instance.skillInfoList.GetData(skillID).itemId == "grenade")
            {
                PlayCameraShake();
            }
            localPlayerActor.roleData.propDict[RolePropKey.Hp] -= hp;
            localPlayerActor.roleInfo.RefeshHp(localPlayerActor.roleData.propDict[RolePropKey.Hp]);
            return;
        }

        if (serverPlayerActorDict.ContainsKey(id))
        {
            serverPlayerActorDict[id].roleData.propDict[RolePropKey.Hp] -= hp;
            serverPlayerActorDict[id].roleInfo.RefeshHp(serverPlayerActorDict[id].roleData.propDict[RolePropKey.Hp]);
            return;
        }
    }

    /// <summary>
    /// Online this is sent to all clients, this one included, so everyone applies it through
    /// RefreshDurabilityLoc.
    /// </summary>
    public void RefreshDurability(int id, string itemId, int durability)
    {
        if (PlayerData.Instance.isAIModel)
        {
            RefreshDurabilityLoc(id, itemId, durability);
        }
        else
        {
            photonView.RPC("RefreshDurabilityRPC", PhotonTargets.All, id, itemId, durability);
        }
    }

    /// <summary>
    /// 死亡数据结算
    /// </summary>
    public void RefreshRoomPlayers(int killerID, string killName, string nickName, string skillName = "")
    {
        // A non-empty skill name gives a "killer killed victim with skill" message; otherwise only
        // the victim is named.
        if (skillName != string.Empty)
        {
            ShowKillInfo(string.Format(EldaTec.Localization.Get("IDS_DES_KILL_REMINDER"), killName, nickName, EldaTec.Localization.Get(skillName)));
        }
        else
        {
            ShowKillInfo(string.Format(EldaTec.Localization.Get("IDS_DES_DIE_WAY"), nickName));
        }
        //击杀
        if (killerID != 0)
        {
            // Killer id 0 records no kill and only updates the counters.
            if (killInfoDict.ContainsKey(killerID))
            {
                killInfoDict[killerID].Add(nickName);
            }
            else
            {
                killInfoDict.Add(killerID, new List<string>());
                killInfoDict[killerID].Add(nickName);
            }
            //超神逻辑调用
            if (killInfoDict[killerID].Count >= 3)
            {
                // Called from the third kill by the same killer onward, so a fourth or fifth kill
                // calls it again.
                ShowSuperGodInfo(killerID, killName, killInfoDict[killerID].Count);
            }
        }
        RefreshKillNumber();
        RefreshAliveNum();
        CheckGameOver();
    }

    public void ShowSuperGodInfo(int killerID, string killName, int killNum)
    {
    }

    /// <summary>
    /// 刷新存活数
    /// </summary>
    public void RefreshAliveNum(int num = 0)
    {
        // Shows participants remaining minus num. Online that is room players plus bots, e.g. 3
        // players and 5 bots with num 1 show 7; offline it is bots plus the local player.
        if (!PlayerData.Instance.isAIModel)
        {
            if (PhotonNetwork.room != null)
            {
                aliveNumText.text = (PhotonNetwork.room.PlayerCount + aiActorDict.Count - num).ToString();
                // The match total only grows, so bots announced after Start raise "/N" but
                // departures never lower it.
                if (maxPlayerNum <= PhotonNetwork.room.PlayerCount + aiActorDict.Count)
                {
                    maxPlayerNum = PhotonNetwork.room.PlayerCount + aiActorDict.Count;
                    playerNumText.text = "/" + maxPlayerNum.ToString();
                }
            }
        }
        else
        {
            // Offline the local player is always counted as alive here.
            aliveNumText.text = (aiActorDict.Count + 1 - num).ToString();
        }
    }

    public void RefreshKillNumber()
    {
        // Left unchanged until the local player has at least one recorded kill.
        if (localPlayerActor != null && killInfoDict.ContainsKey(localPlayerActor.roleData.id))
        {
            killNumText.text = (killInfoDict[localPlayerActor.roleData.id].Count).ToString();
        }
    }

    public void ShowSkillAssist(Vector3 pos, int skillID)
    {
        // The aim helper and the cancel-drop area are shown together and hidden together in
        // HideSkillAssist.
        if (!skillAssist.gameObject.activeSelf) skillAssist.gameObject.SetActive(true);
        if (!this.cancelSkill.gameObject.activeSelf) this.cancelSkill.gameObject.SetActive(true);
        var data = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID);
        skillAssist.InitSkillAssistInfo(data);
        skillAssist.transform.position = pos;
    }

    public void MoveSkillAssist(Vector3 pos)
    {
        if (skillAssist.gameObject.activeSelf)
        {
            skillAssist.transform.position = pos;
        }
    }

    public void HideSkillAssist()
    {
        if (skillAssist.gameObject.activeSelf)
        {
            skillAssist.gameObject.SetActive(false);
        }
        if (this.cancelSkill.gameObject.activeSelf) this.cancelSkill.gameObject.SetActive(false);
    }

    public void SkillAssistScope(Vector3 pos)
    {
        if (skillAssist.IsCanMoveScope)
        {
            skillAssist.MoveScope(pos);
        }
    }

    public Vector3 GetSkillAssistScopePosition()
    {
        return skillAssist.GetScopePosition();
    }

    public void SetSkillAssistDir(Quaternion rotation, bool isActorRotation = false)
    {
        if (isActorRotation)
        {
            localPlayerActor.actor.transform.rotation = rotation;
            // The indicator parent is tilted 90° on X and turned about Z by the negated yaw of the
            // given rotation. With isActorRotation the player model also takes the full rotation.
            skillAssist.dirParent.transform.rotation = Quaternion.Euler(90, 0, -rotation.eulerAngles.y);
        }
        else
        {
            skillAssist.dirParent.transform.rotation = Quaternion.Euler(90, 0, -rotation.eulerAngles.y);
        }
    }
    public void ShowPoisonEffect()
    {
        if (!poisonEffect.activeSelf)
        {
            poisonEffect.SetActive(true);
        }
    }

    public void HidePoisonEffect()
    {
        if (poisonEffect.activeSelf)
        {
            poisonEffect.SetActive(false);
        }
    }

    /// <summary>
    /// 获取玩家pong值信息
    /// </summary>
    void GetPingInfo()
    {
        // Offline the label always shows a fixed 10 ms in green. Online it is coloured by Photon's
        // ping: below 100 green, 100-149 orange, 150 and up red.
        int pingNum = 10;
        Color pingColor = Color.green;
        if (!PlayerData.Instance.isAIModel)
        {
            pingNum = PhotonNetwork.GetPing();
            if (pingNum < 100)
            {
                pingIcon.sprite = Resources.Load("UI/ugui/Ping/icon_ping_green", typeof(Sprite)) as Sprite;
            }
            else if (pingNum >= 100 && pingNum < 150)
            {
                pingColor = new Color32(255, 120, 0, 255);
                pingIcon.sprite = Resources.Load("UI/ugui/Ping/icon_ping_yellow", typeof(Sprite)) as Sprite;
            }
            else
            {
                pingColor = new Color32(255, 49, 49, 255);
                pingIcon.sprite = Resources.Load("UI/ugui/Ping/icon_ping_red", typeof(Sprite)) as Sprite;
            }
        }
        else
        {
            pingIcon.sprite = Resources.Load("UI/ugui/Ping/icon_ping_green", typeof(Sprite)) as Sprite;
        }
        pingLabelText.color = pingColor;
        pingLabelText.text = pingNum.ToString() + "ms";
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    public void GameResult(bool isWin, string killName = "")
    {
        // Ends the match for the local player and opens the result panel.
        SoundManager.Instance.StopAudioPlayerRunSFX();
        SoundManager.Instance.StopAuioBGM();
        // Only offline matches are guarded against being shown twice.
        if (PlayerData.Instance.isAIModel)
        {
            if (isShowResult)
            {
                return;
            }
            isShowResult = true;
        }
        // A win ranks 1. A loss ranks by how many participants are counted as remaining, e.g.
        // online 2 players and 3 bots give rank 5; offline 3 bots give rank 4.
        int rank = 1;
        if (!isWin)
        {
            if (!PlayerData.Instance.isAIModel)
            {
                rank = PhotonNetwork.room.PlayerCount + aiActorDict.Count;
            }
            else
            {
                rank = aiActorDict.Count + 1;
            }
        }
        else
        {
            if (!PlayerData.Instance.isAIModel)
            {
                // Only a winning online player leaves the room here.
                PhotonNetwork.LeaveRoom();
            }
        }
        //记录排名
        this.rank = rank;
        this.killName = killName;
        this.isWin = isWin;
        uiGameResult.gameObject.SetActive(true);
        // Defaults to 0 kills when the local player has no entry.
        int localKillNum = killInfoDict.ContainsKey(localPlayerActor.roleData.id) ? killInfoDict[localPlayerActor.roleData.id].Count : 0;
        uiGameResult.InitGameResult(isWin, rank, localKillNum, maxPlayerNum, killName);
    }
    void ShowGameReslut(int gold)
    {
      
    }

    /// <summary>
    /// 显示击杀信息
    /// </summary>
    public void ShowKillInfo(string killContent)
    {
        // Messages are only queued here; Update shows them one per second so kill-feed labels do
        // not all appear at once.
        killInfoQuene.Enqueue(killContent);
    }
    void DelayShowKillInfo(string killContent)
    {
        // Every label is also queued, so HideKillInfo can remove them oldest first.
        var killTips = EldaTec.UITools.AddChild(killTipsRoot, killInfoPrefab);
        var text = killTips.GetComponent<Text>();
        text.text = killContent;
        text.gameObject.SetActive(true);
        killInfoLabelQuene.Enqueue(killTips);
    }

    void ShowSuperGod()
    {

        // While the flag is set no further timer is started. DelayShowSuperGod clears it and
        // checks again, so with items waiting it repeats every 3 seconds.
        if (superGodQuene.Count > 0)
        {
            if (!isShowSuperGod)
            {
                isShowSuperGod = true;
                Invoke("DelayShowSuperGod", 3);
            }
        }
    }

    void DelayShowSuperGod()
    {
        isShowSuperGod = false;
        ShowSuperGod();
    }

    /// <summary>
    /// 隐藏击杀信息
    /// </summary>
    public void HideKillInfo()
    {
        // Queue.Dequeue throws on an empty queue, so each call must match a label created by
        // DelayShowKillInfo.
        Destroy(killInfoLabelQuene.Dequeue());
    }

    /// <summary>
    /// 设置武器图标
    /// </summary>
    public void SetWeaponIcon(MapCell mapCell)
    {
        // Handles picking up a map item. An item the player already owns is stacked; otherwise it
        // goes into the first free slot allowed by its pos list, or the replace flow starts when
        // all of those slots are taken. The map item is removed only when it was stacked or put
        // into a slot.
        ItemData itemData = mapCell.itemData;
        int num = mapCell.num;

        //如果玩家已经拥有，则计数加
        if (localPlayerActor.roleData.uiButtonDict.ContainsKey(itemData.id))
        {
            // At full stack nothing is added and the item stays on the ground; for armor the owned
            // button is asked to offer a swap instead.
            if (localPlayerActor.roleData.itemNumDict[itemData.id] >= itemData.stack)
            {
                if (itemData.type == EnumItemType.Armor)
                {
                    //走替换道具流程
                    ReplaceWeaponIcon(itemData.id, localPlayerActor.roleData.Durability, mapCell);
                }
                return;
            }

            if (itemData.type == EnumItemType.Skill)
            {
                SoundManager.Instance.GenerateAndPlayAuidoSFX("Audio/sfx/getGun");
            }
            else
            {
                SoundManager.Instance.GenerateAndPlayAuidoSFX("Audio/sfx/getItem");
            }

            // Amounts are added, then capped: armor at var1, everything else at stack. Example:
            // stack 3, holding 2, picking up 2 gives 4, capped to 3, and the extra unit is lost
            // because the map item is still removed.
            localPlayerActor.roleData.itemNumDict[itemData.id] += num;
            if (itemData.type == EnumItemType.Armor)
            {
                if (localPlayerActor.roleData.itemNumDict[itemData.id] >= itemData.var1)
                {
                    localPlayerActor.roleData.itemNumDict[itemData.id] = itemData.var1;
                }
            }
            else
            {
                if (localPlayerActor.roleData.itemNumDict[itemData.id] >= itemData.stack)
                {
                    localPlayerActor.roleData.itemNumDict[itemData.id] = itemData.stack;
                }
            }
            localPlayerActor.roleData.uiButtonDict[itemData.id].RefreshNum(localPlayerActor.roleData.itemNumDict[itemData.id]);
            RemoveItemToMap(mapCell.id);
        }
        else
        {
            //否则添加新按钮
            bool isReplanceWeapon = true;
            // pos is a comma-separated list of allowed slot indexes such as "1,2,3"; int.Parse
            // throws on anything else.
            int[] weaponPosList = Array.ConvertAll<string, int>(itemData.pos.Split(','), s => int.Parse(s));
            foreach (int index in weaponPosList)
            {
                // The first empty allowed slot gets a new button, its count and the weapon model;
                // break stops at that one slot.
                if (localPlayerActor.roleData.weaponIconStateDict[index] == string.Empty)
                {
                    if (itemData.type == EnumItemType.Skill)
                    {
                        SoundManager.Instance.GenerateAndPlayAuidoSFX("Audio/sfx/getGun");
                    }
                    else
                    {
                        SoundManager.Instance.GenerateAndPlayAuidoSFX("Audio/sfx/getItem");
                    }

                    GameObject skillBtn = null;
                    if (itemData.type == EnumItemType.Armor)
                    {
                        skillBtn = ResourceLoader.Load("Prefabs/UISkillButtonArmor") as GameObject;
                    }
                            else
                            {
                                skillBtn = ResourceLoader.Load("Prefabs/UISkillButton") as GameObject;
                    }

                    UISkillButton uiSkillBtn = NGUITools.AddChild(uiSkillInfo.skillLayer.gameObject, skillBtn).GetComponent<UISkillButton>();
                    uiSkillBtn.InitSkillInfo(itemData.id, uiSkillInfo.iconList[index].transform.localPosition, Singleton<DataManager>.Instance.itemDataList.itemDict[itemData.id].stack, index, itemData.type == EnumItemType.Skill);
                    localPlayerActor.roleData.itemNumDict.Add(itemData.id, num);
                    // Armor also sets the player's durability to the picked amount and sends it to
                    // everyone.
                    if (itemData.type == EnumItemType.Armor)
                    {
                        localPlayerActor.roleData.Durability = num;
                        RefreshDurability(localPlayerActor.roleData.id, itemData.id, localPlayerActor.roleData.Durability);
                    }
                    uiSkillBtn.RefreshNum(num);
                    localPlayerActor.roleData.uiButtonDict.Add(itemData.id, uiSkillBtn);

                    localPlayerActor.SetActorWeaponModel(itemData.id);
                    isReplanceWeapon = false;
                    localPlayerActor.roleData.weaponIconStateDict[index] = itemData.id;
                    RemoveItemToMap(mapCell.id);
                    break;
                }
            }
            //走替换武器按钮流程
            if (isReplanceWeapon)
            {
                // Every allowed slot's current item gets a swap offer for this map item; armor
                // offers carry the current durability, others the held count.
                foreach (int index in weaponPosList)
                {
                    string replanceItemId = localPlayerActor.roleData.weaponIconStateDict[index];
                    if (itemData.type == EnumItemType.Armor)
                    {
                        ReplaceWeaponIcon(replanceItemId, localPlayerActor.roleData.Durability, mapCell);
                    }
                    else
                    {
                        ReplaceWeaponIcon(replanceItemId, localPlayerActor.roleData.itemNumDict[replanceItemId], mapCell);
                    }
                }
            }
        }
    }

    public void ReplaceWeaponIcon(string itemID, int num, MapCell mapCell)
    {
        // Ignored when that item has no button, e.g. for an empty slot id.
        if (localPlayerActor.roleData.uiButtonDict.ContainsKey(itemID))
        {
            //重新给武器赋值
            localPlayerActor.roleData.uiButtonDict[itemID].SetReplaceWeaponInfo(itemID, num, mapCell);
        }
    }

    public void ShowCureInfo(string itemId, float cdTime)
    {
        // Healing and box opening share the cureInfo bar; the type passed to it is what
        // InterruptionSupply uses to tell them apart.
        this.localPlayerActor.actor.SetAction(EnumRoleAction.CURE);
        this.localPlayerActor.actor.ShowCurWeaponModel(itemId, localPlayerActor.roleData.sex);
        this.cureInfo.gameObject.SetActive(true);
        this.cureInfo.StartCure(cdTime, EnumLoadItemType.Cure);
    }

    /// <summary>
    /// 开箱子的进度条
    /// </summary>
    public void ShowLoadBoxInfo(string itemId, float cdTime, Action handleOpenBox)
    {
        // handleOpenBox is passed to the bar to be called when loading finishes.
        this.cureInfo.gameObject.SetActive(true);
        this.cureInfo.StartLoadBox(cdTime, EnumLoadItemType.Box, handleOpenBox);
    }

    public void HideCureInfo()
    {
        this.cureInfo.gameObject.SetActive(false);
        // The null checks matter because Awake calls this before the local player exists.
        if (this.localPlayerActor != null && this.localPlayerActor.actor != null)
        {
            this.localPlayerActor.actor.HideCurWeaponModel();
        }
    }

    public void ShowHouseSpotLight()
    {
    }

    public void HideHouseSpotLight()
    {
    }

    /// <summary>
    /// 网络状态
    /// </summary>
    public void ShowNetReconnected()
    {
        // Shows the disconnected notice; HideNetReconnected switches it to the reconnected text
        // and hides it one second later.
        this.netReconnectedText.text = EldaTec.Localization.Get("IDS_DES_DISCONNECTED");
        this.netReconnected.gameObject.SetActive(true);
    }

    public void HideNetReconnected()
    {
        this.netReconnectedText.text = EldaTec.Localization.Get("IDS_DES_RECONNECTED");
        StartCoroutine(DelayHideNetReconnected());
    }

    IEnumerator DelayHideNetReconnected()
    {
        yield return new WaitForSeconds(1f);
        this.netReconnected.gameObject.SetActive(false);
    }

    //UM data
    public void UMSetCurUseWeaponData(string itemID)
    {
        // Per-match counts of weapon use and hits by item id, emptied in ClearData.
        if (umWeaponUseDict.ContainsKey(itemID))
        {
            umWeaponUseDict[itemID]++;
        }
        else
        {
            umWeaponUseDict.Add(itemID, 1);
        }
    }

    public void UMSetCurHitData(string itemID)
    {
        if (umHitDict.ContainsKey(itemID))
        {
            umHitDict[itemID]++;
        }
        else
        {
            umHitDict.Add(itemID, 1);
        }
    }

    /// <summary>
    /// 打断医疗
    /// </summary>
    public void InterruptionSupply()
    {
        // A running cure is stopped only if the bar is in cure mode, so a box-opening bar keeps
        // going.
        if (cureInfo.isRunning && cureInfo.type == EnumLoadItemType.Cure)
        {
            this.localPlayerActor.actor.SetAction(EnumRoleAction.IDLE);
            this.cureInfo.InterruptionSupply();
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.StopAudioSFX();
            }
        }

        // Actions from CURE up to the action value 22 are also reset to idle and the cure UI
        // hidden, even without a running cure bar.
        if ((int)localPlayerActor.actor.curAction >= (int)EnumRoleAction.CURE && (int)localPlayerActor.actor.curAction <= 22)
        {
            this.localPlayerActor.actor.SetAction(EnumRoleAction.IDLE);
            HideCureInfo();
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.StopAudioSFX();
            }
        }
    }

    public void InterruptionLoadBox()
    {
        // Stops whatever the bar is doing, without checking its type or whether it is running.
        this.cureInfo.InterruptionSupply();
        this.localPlayerActor.actor.SetAction(EnumRoleAction.IDLE);
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.StopAudioSFX();
        }
    }

    public bool IsSupplying()
    {
        return cureInfo.isRunning;
    }

    //死亡掉落道具逻辑包括所有技能，钱，和自己持有的护盾值
    public void DropBoxMasterClient(Vector3 pos, Dictionary<string, EncryptInt> itemNumDict, int durability)
    {
        // Packs a dead actor's items into a JSON box and drops it as "die_box". Example: 3 of a
        // skill item and armor with durability 40 give four entries, keys 0-3: the skill item
        // three times with n 1, and the armor once with n 40.
        Hashtable data = new Hashtable();
        Hashtable item = new Hashtable();
        int index = 0;
        bool isDrop = false;
        foreach (string itemId in itemNumDict.Keys)
        {
            //去除拳头和翻滚等无用的字段
            if (itemId != "fist" && itemId != "roll")
            {
                // Only items with a positive count are packed, and "fist" and "roll" are always
                // left out.
                if ((int)itemNumDict[itemId] > 0)
                {
                    // Armor with durability 0 does not match here and falls to the last branch,
                    // which packs its count instead.
                    if (Singleton<DataManager>.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Armor && durability > 0)
                    {
                        Hashtable itemInfo = new Hashtable();
                        itemInfo["id"] = itemId;
                        itemInfo["n"] = durability;
                        item.Add(index, itemInfo);
                        isDrop = true;
                        index++;
                    }
                    else if (Singleton<DataManager>.Instance.itemDataList.itemDict[itemId].type == EnumItemType.Skill)
                    {
                        // Skill items are split into single units, so each lands as its own pickup
                        // when the box is opened.
                        for (int i = 0; i < (int)itemNumDict[itemId]; i++)
                        {
                            Hashtable itemInfo = new Hashtable();
                            itemInfo["id"] = itemId;
                            itemInfo["n"] = 1;
                            item.Add(index, itemInfo);
                            isDrop = true;
                            index++;
                        }
                    }
                    else
                    {
                        Hashtable itemInfo = new Hashtable();
                        itemInfo["id"] = itemId;
                        itemInfo["n"] = (int)itemNumDict[itemId];
                        item.Add(index, itemInfo);
                        isDrop = true;
                        index++;
                    }
                }
            }
        }
        data["item"] = item;

        // Nothing is dropped when no entry was added, so an actor with only the built-in actions
        // leaves no box.
        if (isDrop)
        {
            string outJson = FCJson.jsonEncode(data);
            if (PlayerData.Instance.isAIModel)
            {
                DropSkillMasterClientLoc("die_box", pos, 1, outJson);
            }
            else
            {
                photonView.RPC("DropSkillMasterClientRPC", PhotonTargets.MasterClient, "die_box", pos, 1, outJson);
            }
        }
    }

    /// <summary>
    /// 创建替换掉落
    /// </summary>
    public void DropReplaceWeapon(Vector3 pos, string itemId, int num)
    {
        // Drops the item given up in a swap; online the master client picks the id and spreads it.
        if (!PlayerData.Instance.isAIModel)
        {
            photonView.RPC("DropSkillMasterClientRPC", PhotonTargets.MasterClient, itemId, pos, num, string.Empty);
        }
        else
        {
            DropSkillMasterClientLoc(itemId, pos, num);
        }
    }

    public void OnCancelSkill(int skillID)
    {
        // For skill id 3003 cancelling also restores the camera stretch and removes the sniper
        // infrared.
        if (skillID == 3003)
        {
            RestoreCameraStretch();
            localPlayerActor.RemoveSniperInfrared();
        }
        localPlayerActor.actor.HideCurWeaponModel();
        localPlayerActor.actor.SetAction(EnumRoleAction.IDLE);
        HideSkillAssist();
    }

    public void OnPlaySkill(SkillInfoData skillInfo, Vector3 joyDir)
    {
        if (skillInfo.id == 3003)
        {
            cameraStretch.StopStretch();
            localPlayerActor.roleData.sniperRange = skillAssist.SniperRanage();
            // Works out to sniperRange / speed, the travel time over the aimed range, e.g. range
            // 30 and speed 60 restore the camera after 0.5 s.
            float time = localPlayerActor.roleData.sniperRange / skillInfo.atkDistance * (skillInfo.atkDistance / skillInfo.speed);
            StartCoroutine(DelayRestoreCameraStretch(time));
            localPlayerActor.RemoveSniperInfrared();
        }

        // Firing stops any running heal first, then takes the skill id and the aim point before
        // ReadyOpenFire.
        InterruptionSupply();
        localPlayerActor.roleData.skillID = skillInfo.id;
        localPlayerActor.roleData.scopePosition = GetSkillAssistScopePosition();
        localPlayerActor.ReadyOpenFire(joyDir);
        HideSkillAssist();
    }

    IEnumerator DelayRestoreCameraStretch(float time)
    {
        yield return new WaitForSeconds(time);
        RestoreCameraStretch();
    }

    public void ShowActionLabel(EnumRoleAction action)
    {
    }

    public Vector3 GetRandomInGrassPos()
    {
        // Returns a random hiding spot, or Vector3.zero when none remain after filtering.
        if (grassPosSlots.Count > 0)
        {
            var rand = UnityEngine.Random.Range(0, grassPosSlots.Count);
            return grassPosSlots[rand].transform.position;
        }
        else
        {
            return Vector3.zero;
        }
    }

    public void SetGrassPosSlots(Vector3 pos, float distance)
    {
        // Keeps only hiding spots within distance of pos; the distance is squared once so
        // comparisons can use sqrMagnitude.
        var newGrassPosSlots = GetSafeRegionPos(grassPosSlots, pos, distance * distance);
        grassPosSlots = newGrassPosSlots;
    }

    public List<PlayerBirthInfo> GetSafeRegionPos(List<PlayerBirthInfo> list, Vector3 pos, float distance)
    {
        List<PlayerBirthInfo> newList = new List<PlayerBirthInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            // Inclusive squared comparison. Example: threshold 100 (distance 10) keeps a slot
            // offset by (6,0,8), whose squared length is exactly 100.
            if ((pos - list[i].transform.position).sqrMagnitude <= distance)
            {
                newList.Add(list[i]);
            }
        }
        return newList;
    }
}
