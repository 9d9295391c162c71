/*
 * A single PlayerData, made on first use of Instance, holds the logged-in player's account, role,
 * Photon settings, stamina, room and match figures, and scenes read and write its public fields
 * directly. Gold, level and experience are not kept in fields of their own but read from
 * role_mine.props at fixed indexes. The delegate fields give other code a place to hook refresh
 * notices.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The logged-in player's state, shared by every scene.
/// </summary>
public class PlayerData
{
    static PlayerData _instance;
    public static PlayerData Instance
    {
        get
        {
            // No instance exists until the first read; from then on every read returns the same
            // object, so each scene sees the same fields.
            if (_instance == null)
            {
                _instance = new PlayerData();
            }
            return _instance;
        }
    }

    // Indexes into role_mine.props, as the server sends them.
    public const int k_prop_gold = 0;
    public const int k_prop_level = 1;
    public const int k_prop_exp = 2;

    public delegate void RefreshPlayerGold(int addGold);
    public delegate void RefreshPlayerProp();
    public RefreshPlayerGold OnRefreshPlayerGoldCallback;
    public RefreshPlayerProp OnRefreshPlayerPropCallback;
    public CommonDelegate.DelegateVoid_Int_Int OnRefreshPlayerInfoCallback;

    public int uid;
    public string userAccount = string.Empty;
    public Hashtable htLogin;
    public ProtoCode.RoleInfo role_mine;
    public string nickName = string.Empty;
    public int diamonds;
    public string photonAppId = string.Empty;
    /// <summary>
    /// Read once, when the instance is made, from the region saved in PlayerPrefs; with nothing
    /// saved it starts as enum value 0.
    /// </summary>
    public EnumPhotonRegion photonRegion = (EnumPhotonRegion)PlayerPrefs.GetInt(PrefsKey.photonRegion, 0);
    public Dictionary<string, ProtoCode.ItemInfo> itemDict = new Dictionary<string, ProtoCode.ItemInfo>();

    public int vitality;
    public int vitMaxValue;
    public int vitRemainTime;
    public int vitRecoveryPoint;
    public int vitRecoveryTime;
    public int gameConsumeVit;
    public int maxCanBuyCount;
    public int hasBuyCount;
    public int nextCostSc;
    public int nextGotVit;
    public int canSeeAdCount;

    public bool isGuiding;
    public List<int> currentRankList = new List<int>();
    public string roomName = string.Empty;
    public int roomPos;
    public int roomPlayerCount;
    public int roomSumNum;
    public int robotNum;
    public int randomSpeed;
    public int winNum;
    public int gameSumNum;
    public int nKillNum;
    public int nDeadNum;
    public bool isAIModel;
    public List<string> aiNameList = new List<string>();
    public bool isViewSpot;
    public bool isViewSkillSpot;
    public bool isAttkerCheckLogic;
    public bool isShadow;
    public string startGameTime = string.Empty;
    public string enterGameTime = string.Empty;
    public string gameOverTime = string.Empty;
    public int curAdGameNum;
    public int potionUseNum;
    public int grenadeKillNum;

    public int gold
    {
        // Reads 0 before role_mine is set; the setter, Level and Exp all need role_mine set.
        get { return role_mine == null ? 0 : role_mine.props[k_prop_gold]; }
        set { role_mine.props[k_prop_gold] = value; }
    }

    public int Level
    {
        get { return role_mine.props[k_prop_level]; }
    }

    public int Exp
    {
        get { return role_mine.props[k_prop_exp]; }
    }

    /// <summary>
    /// The goods string keeps the owned role models joined by commas.
    /// </summary>
    public List<string> EncodeGoodsListData(string goods)
    {
        // Splits on every comma: "a,b" gives two entries, and an empty string gives one empty
        // entry.
        return new List<string>(goods.Split(','));
    }
}
