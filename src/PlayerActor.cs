using System.Collections.Generic;
using UnityEngine;
using EldaTec;

/// <summary>
/// A player in the match. The local one moves with the move joystick, fires the skill its buttons choose and carries
/// the bots this client drives; its photonView sends what others must see (its own shots, and its bots' rolls, shots,
/// hits and deaths) to the other clients, where the same methods end in the RPCs below.
/// </summary>
public class PlayerActor : Role
{
    public Transform myTransform;
    public float showRoleInfoTime;
    public float moveSpeed = 6f;
    // Where the player last was, for a reconnect.
    public Vector3 curPos;
    public Quaternion curRotation = Quaternion.identity;
    // The bots this client drives, and those other clients drive.
    public List<int> aiIdList = new List<int>();
    public List<int> otherAiIdList = new List<int>();
    public EnumAttackDir opModel = EnumAttackDir.None;
    public SkillAssist skillAssist;

    bool isLocal;
    float poisonTime;

    void Awake()
    {
        myTransform = transform;
        roleData = new RoleData();
        roleData.initData(RoleSex.Man);
        // PUN gives a player's views the ids from (player number) * 1000 + 1; a match against bots has no Photon view
        // ids, so the player takes the one PUN would give.
        roleData.id = photonView.viewID != 0 ? photonView.viewID : (PlayerData.Instance.roomPos + 1) * 1000 + 1;
        roleData.masterID = roleData.id;
        isLocal = PlayerData.Instance.isAIModel || photonView.isMine;
        if (isLocal)
        {
            roleData.nickName = PlayerData.Instance.nickName;
        }
    }

    void Start()
    {
        roleInfo.nameLabel.text = roleData.nickName;
        roleInfo.RefeshHp(roleData.propDict[RolePropKey.Hp]);
        actor.OnOpenFireCallback += OnOpenFire;
        actor.OnOpenFireOverCallback += OnOpenFireOver;
        if (!isLocal)
        {
            GameMain.Instance.serverPlayerActorDict[roleData.id] = this;
            return;
        }
        skillAssist.gameObject.SetActive(false);
        GameMain.Instance.skillAssist = skillAssist;
        // A player made again after a reconnect (GameMain.DroppedReConnect) keeps its slots.
        if (roleData.uiButtonDict.Count == 0)
        {
            GameMain.Instance.InitNormalSkill(this);
        }
        Joystick.OnJoystickHolding += OnJoystickHolding;
        Joystick.OnJoystickMoveEnd += OnJoystickMoveEnd;
    }

    void OnDestroy()
    {
        RemoveCallbackListener();
    }

    public void RemoveCallbackListener()
    {
        Joystick.OnJoystickHolding -= OnJoystickHolding;
        Joystick.OnJoystickMoveEnd -= OnJoystickMoveEnd;
        if (actor != null)
        {
            actor.OnOpenFireCallback -= OnOpenFire;
            actor.OnOpenFireOverCallback -= OnOpenFireOver;
        }
    }

    void Update()
    {
        RollLogic(Time.deltaTime);
        curPos = myTransform.position;
        curRotation = actor.myTransform.rotation;
        if (isLocal)
        {
            GameMain.Instance.MoveSkillAssist(myTransform.position);
            CheckPoisonLogic(Time.deltaTime);
        }
    }

    #region 移动
    void OnJoystickHolding(Joystick joystick)
    {
        if (joystick.joystickType != EnumJoystickType.Move || roleData.isDead || isRoll || actor.curAction == EnumRoleAction.ATTACK)
        {
            return;
        }
        Vector3 dir = new Vector3(joystick.joystickAxis.x, 0, joystick.joystickAxis.y);
        if (dir.sqrMagnitude == 0)
        {
            return;
        }
        GameMain.Instance.InterruptionSupply();
        if (actor.curAction != EnumRoleAction.RUN)
        {
            actor.SetAction(EnumRoleAction.RUN);
        }
        actor.myTransform.rotation = Quaternion.LookRotation(dir);
        ac.SimpleMove(dir.normalized * moveSpeed);
    }

    void OnJoystickMoveEnd(Joystick joystick)
    {
        if (joystick.joystickType == EnumJoystickType.Move && actor.curAction == EnumRoleAction.RUN)
        {
            actor.SetAction(EnumRoleAction.IDLE);
        }
    }
    #endregion

    #region 技能
    public void SetOpenFireOpModel(EnumAttackDir model)
    {
        opModel = model;
    }

    public void ShowSKillAssist(int skillId)
    {
        GameMain.Instance.ShowSkillAssist(myTransform.position, skillId);
    }

    /// <summary>
    /// Keeps the item's model ready in the hand.
    /// </summary>
    public void SetActorWeaponModel(string itemId)
    {
        actor.AddWeaponModel(itemId, roleData.sex);
    }

    /// <summary>
    /// Turns to dir (the way the actor faces when the stick was only tapped) and starts the skill roleData.skillID
    /// names; the shot leaves on the actor's open-fire callback.
    /// </summary>
    public void ReadyOpenFire(Vector3 dir)
    {
        ReadyOpenFireLoc(dir, roleData.skillID, roleData.scopePosition);
        if (!PlayerData.Instance.isAIModel)
        {
            photonView.RPC("ReadyOpenFireRPC", PhotonTargets.Others, dir, roleData.skillID, roleData.scopePosition);
        }
    }

    [PunRPC]
    void ReadyOpenFireRPC(Vector3 dir, int skillID, Vector3 scopePosition)
    {
        ReadyOpenFireLoc(dir, skillID, scopePosition);
    }

    void ReadyOpenFireLoc(Vector3 dir, int skillID, Vector3 scopePosition)
    {
        SkillInfoData skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID);
        roleData.skillID = skillID;
        roleData.scopePosition = scopePosition;
        bulletDir = dir == Vector3.zero ? actor.myTransform.forward : dir;
        actor.myTransform.rotation = Quaternion.LookRotation(bulletDir);
        if (skillInfo.action == EnumRoleAction.ROLL)
        {
            actor.ShowCurWeaponModel(skillInfo.itemId, roleData.sex, false);
            InitRollLogic(skillInfo.atkRangeVar);
            return;
        }
        actor.SetAction(skillInfo.action);
        actor.ShowCurWeaponModel(skillInfo.itemId, roleData.sex, false);
    }

    void OnOpenFire()
    {
        actor.OpenMuzzleEffect(roleData.skillID);
        Singleton<SkillManager>.Instance.ShootBullet(actor.muzzle, bulletDir, this, 0);
    }

    void OnOpenFireOver()
    {
        actor.SetAction(EnumRoleAction.IDLE);
    }

    public void RemoveSniperInfrared()
    {
        foreach (Infrared infrared in actor.GetComponentsInChildren<Infrared>(true))
        {
            Destroy(infrared.gameObject);
        }
    }
    #endregion

    #region 翻滚
    public override void InitRollLogic(int range)
    {
        actor.SetAction(EnumRoleAction.ROLL);
        isRoll = true;
        rollTime = 0;
        rollRange = range;
    }

    public override void RollLogic(float deltaTime)
    {
        if (!isRoll)
        {
            return;
        }
        rollTime += deltaTime;
        if (rollTime <= 0.66f)
        {
            ac.SimpleMove(rollRange / 0.66f * bulletDir.normalized);
        }
        else
        {
            isRoll = false;
            actor.SetAction(EnumRoleAction.IDLE);
        }
    }
    #endregion

    #region 伤害
    /// <summary>
    /// A hit from data's skill (a grenade's falls off with the distance from where it burst); armour takes its share
    /// while it lasts. At no hp left the player is out of the match; the local player's death ends this client's match.
    /// </summary>
    public void HurtLogic(RoleData data, int skillID, float distance = 0, int comboCount = 0)
    {
        if (roleData.isDead)
        {
            return;
        }
        SkillInfoData skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID);
        string[] atk = skillInfo.atk.Split(',');
        int damage = int.Parse(atk[comboCount < atk.Length ? comboCount : 0]);
        if (skillInfo.itemId == Const.item_id_grenade)
        {
            int damageMin = (int)Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("grenade_damage_min");
            damage = (int)((1 - distance / skillInfo.atkRangeVar) * (damage - damageMin)) + damageMin;
        }
        if (roleData.Durability > 0 && roleData.weaponIconStateDict[6] != string.Empty)
        {
            string armorId = roleData.weaponIconStateDict[6];
            float reduceRatio = float.Parse(Singleton<DataManager>.Instance.itemDataList.GetData(armorId).var2);
            int absorbed = Mathf.Min((int)(damage * reduceRatio), roleData.Durability);
            damage -= absorbed;
            GameMain.Instance.RefreshDurability(roleData.id, armorId, roleData.Durability - absorbed);
        }
        GameMain.Instance.RefreshHp(roleData.id, skillID, damage, data.nickName, true);
        if (roleData.propDict[RolePropKey.Hp] <= 0)
        {
            roleData.isDead = true;
            GameMain.Instance.umDeadWay = skillID;
            GameMain.Instance.ShowKillInfo(string.Format(Localization.Get("IDS_DES_KILL_REMINDER"), data.nickName, roleData.nickName, Localization.Get(skillInfo.name)));
            if (isLocal)
            {
                GameMain.Instance.GameResult(false, data.nickName);
            }
        }
    }

    /// <summary>
    /// Another role's bullet hits the local player.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Bullet bullet = other.GetComponent<Bullet>();
        if (!isLocal || bullet == null || bullet.isStop || bullet.sender == null || bullet.sender == this)
        {
            return;
        }
        bullet.gameObject.SetActive(false);
        Singleton<SkillManager>.Instance.PlayEffectHit(myTransform.position);
        HurtLogic(bullet.sender.roleData, bullet.skillID, 0, bullet.comboCount);
    }

    /// <summary>
    /// Outside the poison ring the local player loses the ring's hurtValue every hurtTime seconds; at no hp left the
    /// poison ends its match.
    /// </summary>
    void CheckPoisonLogic(float deltaTime)
    {
        PoisonRingManager ring = Singleton<PoisonRingManager>.Instance;
        if (roleData.isDead || ring.maxRing == 0 || (myTransform.position - ring.bPosSpr.transform.position).sqrMagnitude < ring.CurScale * ring.CurScale)
        {
            GameMain.Instance.HidePoisonEffect();
            return;
        }
        GameMain.Instance.ShowPoisonEffect();
        poisonTime += deltaTime;
        if (poisonTime < ring.bigRingInfoData.hurtTime)
        {
            return;
        }
        poisonTime -= ring.bigRingInfoData.hurtTime;
        roleData.propDict[RolePropKey.Hp] -= ring.bigRingInfoData.hurtValue;
        roleInfo.RefeshHp(roleData.propDict[RolePropKey.Hp]);
        if (roleData.propDict[RolePropKey.Hp] <= 0)
        {
            roleData.isDead = true;
            GameMain.Instance.GameResult(false, Localization.Get("IDS_NAME_POISON"));
        }
    }

    /// <summary>
    /// This player's grenade burst at roleData.scopePosition: the bots within its range are hurt.
    /// </summary>
    public override void GrenadeHurtLogic(int skillID)
    {
        int atkDis = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID).atkRangeVar;
        List<AIActor> deadList = new List<AIActor>();
        foreach (AIActor aiActor in GameMain.Instance.aiActorDict.Values)
        {
            float distance = Vector3.Distance(roleData.scopePosition, aiActor.myTransform.position);
            if (distance <= atkDis && aiActor.HurtLogic(roleData, skillID, distance))
            {
                deadList.Add(aiActor);
            }
        }
        foreach (AIActor aiActor in deadList)
        {
            PlayerData.Instance.grenadeKillNum++;
            aiActor.ClearData();
        }
    }
    #endregion

    #region 本机AI同步到其他客户端
    public void AIExitGame(int aiId, int killerId, int skillId, string hitStr, string killName)
    {
        photonView.RPC("AIExitGameRPC", PhotonTargets.Others, aiId, killerId, skillId, hitStr, killName);
    }

    public void AIRefreshHp(int aiId, int hp)
    {
        photonView.RPC("AIRefreshHpRPC", PhotonTargets.Others, aiId, hp);
    }

    public void AIDoRollLogicLoc(int aiId, string itemId, Vector3 dir)
    {
        photonView.RPC("AIDoRollLogicRPC", PhotonTargets.Others, aiId, itemId, dir);
    }

    public void AIOnOpenFire(int aiId, Vector3 dir, string weaponId, float distance, Vector3 targetPos)
    {
        photonView.RPC("AIOnOpenFireRPC", PhotonTargets.Others, aiId, dir, weaponId, distance, targetPos);
    }

    [PunRPC]
    void AIExitGameRPC(int aiId, int killerId, int skillId, string hitStr, string killName)
    {
        if (GameMain.Instance.aiActorDict.ContainsKey(aiId))
        {
            GameMain.Instance.aiActorDict[aiId].AIExitGameRPC(killerId, skillId, hitStr, killName);
        }
    }

    [PunRPC]
    void AIRefreshHpRPC(int aiId, int hp)
    {
        if (GameMain.Instance.aiActorDict.ContainsKey(aiId))
        {
            GameMain.Instance.aiActorDict[aiId].AIRefreshHpRPC(hp);
        }
    }

    [PunRPC]
    void AIDoRollLogicRPC(int aiId, string itemId, Vector3 dir)
    {
        if (GameMain.Instance.aiActorDict.ContainsKey(aiId))
        {
            GameMain.Instance.aiActorDict[aiId].DoRollLogicRPC(itemId, dir);
        }
    }

    [PunRPC]
    void AIOnOpenFireRPC(int aiId, Vector3 dir, string weaponId, float distance, Vector3 targetPos)
    {
        if (GameMain.Instance.aiActorDict.ContainsKey(aiId))
        {
            GameMain.Instance.aiActorDict[aiId].ReadyOpenFireRPC(dir, weaponId, distance, targetPos);
        }
    }
    #endregion
}
