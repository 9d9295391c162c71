/*
 * Holds the game's data tables as serialized fields and prepares most of them in Awake.
 * InitAssetsBundleData replaces the global config and the four robot tables with data from a
 * downloaded asset bundle, and HotManager calls it after its download. The word lists for bad
 * characters and nicknames load from Resources the first time they are read and are cached after
 * that. The per-second timer subscription is held only while the component is enabled.
 */
using UnityEngine;

using EvroLio;

public class DataManager : Singleton<DataManager>
{
    public GlobalConfig _globalConfig;
    public const string assetsName_GlobalConfig = "GlobalConfig.asset";
    public GlobalConfig CurGlobalConfig
    {
        get
        {
            return _globalConfig;
        }
    }

    public SkillInfoList skillInfoList;
    public PoisonRingInfoList poisonRingInfoList;
    public ItemDataList itemDataList;
    public ItemRefreshGroupList itemRefreshGroupList;
    public ItemRefreshIdList itemRefreshIdList;
    public NickNameDataList nickNameDataList;
    public RobotNameList robotNameList;
    public RankReawrdList rankRewardList;
    public ShopInfoDataList shopInfoDataList;
    public PlayerLevelDataList playerLevelDataList;
    public ErrorDefineList errorDefineList;
    public RankAwardList rankAwardList;
    public TaskList taskList;
    public LivenessList livenessList;
    public PortraitDataList portraitDataList;
    public CountryDataList countryDataList;
    public RobotTypeList robotTypeList;
    public RobotEquipList robotEquipList;
    public RobotLootList robotLootList;
    public RobotCreateList robotCreateList;


    private string[] _badCharactersRules = null;
    private const string k_badCharactersPath = "Data/NicknameRule/BadCharacters";
    public string[] BadCharactersRules
    {
        get
        {
            // The list reloads whenever the cache is null or empty. The text is split on commas
            // only, so any whitespace or line breaks around an entry stay in it. The asset must
            // exist at this path.
            if (_badCharactersRules == null || _badCharactersRules.Length == 0)
            {
                var textAsset = ResourceLoader.Load(k_badCharactersPath) as TextAsset;
                _badCharactersRules = textAsset.text.Split(new char[] { ',' });
            }
            return _badCharactersRules;
        }
    }

    /// <summary>
    /// Start sets this from the player's recovery time, and nothing else in this class changes it.
    /// </summary>
    public int timer = 0;
    // Use this for initialization
    void Start()
    {
        timer = PlayerData.Instance.vitRecoveryTime;
    }

    void OnEnable()
    {
        TimerManager.Instance.OnTimerBySecond += OnTimerBySecond;
    }
    void OnDisable()
    {
        TimerManager.Instance.OnTimerBySecond -= OnTimerBySecond;
    }

    void NoRestoreVitality()
    {
        TimerManager.Instance.OnTimerBySecond -= OnTimerBySecond;
    }
    void OnTimerBySecond()
    {
    }
    public string[] _namesCharacters = null;
    //获得随机昵称
    public string[] NamesCharacters
    {
        get
        {
            if (_namesCharacters == null || _namesCharacters.Length == 0)
            {
                var textAsset = ResourceLoader.Load("Data/NickNameData/NickNames") as TextAsset;
                _namesCharacters = textAsset.text.Split(new char[] { ',' });
            }
            return _namesCharacters;
        }
    }
    public string GetRandomNickName()
    {
        // The int overload of Random.Range excludes the upper bound. With 3 names the index is 0,
        // 1 or 2.
        int index = UnityEngine.Random.Range(0, NamesCharacters.Length);
        return NamesCharacters[index];
    }
    public string GetRandomRobotNickName()
    {
        // An empty robot name list makes Range return 0, and the indexing then throws.
        int index = UnityEngine.Random.Range(0, robotNameList.dataList.Count);
        return robotNameList.dataList[index].name;
    }
    void Awake()
    {
        // Awake runs before any Start in the scene, so these tables are ready before other
        // components' Start methods read them. Only some of the lists are prepared here.
        CurGlobalConfig.InitMap();
        itemDataList.InitData();
        itemRefreshGroupList.InitData();
        itemRefreshIdList.InitData();
        skillInfoList.InitData();
        rankRewardList.InitData();
        playerLevelDataList.InitData();
        rankAwardList.InitData();
        portraitDataList.InitData();
    }

    public void InitAssetsBundleData(AssetBundle assetBundle)
    {
        // Only the global config and the four robot tables take data from the bundle. Every other
        // list keeps its serialized contents.
        CurGlobalConfig.InitHotData(assetBundle);
        robotTypeList.InitHotData(assetBundle);
        robotEquipList.InitHotData(assetBundle);
        robotLootList.InitHotData(assetBundle);
        robotCreateList.InitHotData(assetBundle);
    }
}
