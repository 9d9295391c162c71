using System.Collections.Generic;
using UnityEngine;
using EvroLio.RuntimeDataProtection;

/// <summary>
/// What a role (the player, another player or a bot) carries through a match: its props, items and slots.
/// </summary>
public class RoleData
{
    public int id;
    public int masterID;
    public string nickName = string.Empty;
    public bool isAI;
    public bool isDead;
    public RoleSex sex;
    public Dictionary<RolePropKey, EncryptInt> propDict = new Dictionary<RolePropKey, EncryptInt>();
    public int Durability;
    // Slots 0-6 hold the item id shown there, string.Empty when empty; slot 6 is the armour.
    public Dictionary<int, string> weaponIconStateDict = new Dictionary<int, string>();
    public Dictionary<string, UISkillButton> uiButtonDict = new Dictionary<string, UISkillButton>();
    public Dictionary<string, EncryptInt> itemNumDict = new Dictionary<string, EncryptInt>();
    public List<string> hitLogList = new List<string>();
    public int skillID;
    public float sniperRange;
    public Vector3 scopePosition;
    // -1: not in grass or in a house.
    public int grassID = -1;
    public int houseID = -1;

    /// <summary>
    /// Full hp from the global config and seven empty slots.
    /// </summary>
    public void initData(RoleSex roleSex)
    {
        sex = roleSex;
        isDead = false;
        Durability = 0;
        propDict[RolePropKey.Hp] = (int)Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("hp");
        for (int i = 0; i <= 6; i++)
        {
            weaponIconStateDict[i] = string.Empty;
        }
        uiButtonDict.Clear();
        itemNumDict.Clear();
        hitLogList.Clear();
    }
}
