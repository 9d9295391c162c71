/*
 * Base Photon behaviour for a character. It holds the character's Actor, RoleInfo,
 * CharacterController and RoleData, along with its grass, house, roll and hit-buff state. GrassID
 * and HouseID read and write through roleData. The grenade, bazooka, roll and buff methods are
 * empty virtual hooks that subclasses override.
 */
using UnityEngine;
using System.Collections.Generic;
using EvroLio.RuntimeDataProtection;

public class Role : Photon.PunBehaviour
{
    public Actor actor;

    public RoleInfo roleInfo;//角色信息

    //玩家自身状态
    public CharacterController ac; //角色控制器
    public RoleData roleData;
    public Vector3 bulletDir = Vector3.zero; //子弹方向

    //玩家buff
    public Dictionary<string, BuffData> hitBufDict = new Dictionary<string, BuffData>(); //被击中buff

    public GameObject shadow; //影子
    public GameObject wave; //波纹影子
    public bool isShowRoleInfo = false;

    #region 角色状态数据
    /// <summary>
    /// 角色处于草丛的状态 默认-1 也就是未存在草丛内
    /// </summary>
    public int GrassID
    {
        get
        {
            // Without roleData the getter returns -1, meaning the role is not in any grass, and
            // the setter drops the value.
            if (roleData == null)
                return -1;
            return roleData.grassID;
        }
        set
        {
            if (roleData != null)
                roleData.grassID = value;
        }
    }
    /// <summary>
    /// 角色处于房屋的状态 默认-1 也就是未存在房屋内
    /// </summary>
    public int HouseID
    {
        get
        {
            // Same rule as GrassID: without roleData the getter returns -1 and nothing is stored.
            if (roleData == null)
                return -1;
            return roleData.houseID;
        }
        set
        {
            if (roleData != null)
                roleData.houseID = value;
        }
    }
    public List<int> houseIDList = new List<int>();
    #endregion

    #region 躲避子弹（翻滚闪躲）
    public bool isRoll = false;
    public float rollTime = 0;
    public int rollRange = 0;
    #endregion

    #region 被击中buff
    public bool isInHitBuffState = false;//是否处于击中的状态
    public float hitBuffTime = 0;

    public virtual void GrenadeHurtLogic(int skillID)
    {

    }

    public virtual void BazookaHurtLogic(int skillID, Vector3 pos)
    {

    }
    #endregion

    public virtual void InitRollLogic(int range)
    {

    }

    public virtual void RollLogic(float deltaTime)
    {

    }

    public virtual void BufferLogic(float delatTime)
    {

    }

    void Awake()
    {
        
    }
}
