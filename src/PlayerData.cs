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

    public int uid;
    public string userAccount = string.Empty;
    public Hashtable htLogin;
    public ProtoCode.RoleInfo role_mine;
    public string nickName = string.Empty;
    public int diamonds;
    public string photonAppId = string.Empty;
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

    public int gold
    {
        get { return role_mine == null ? 0 : role_mine.props[k_prop_gold]; }
        set { role_mine.props[k_prop_gold] = value; }
    }

    /// <summary>
    /// The goods string keeps the owned role models joined by commas.
    /// </summary>
    public List<string> EncodeGoodsListData(string goods)
    {
        return new List<string>(goods.Split(','));
    }
}
