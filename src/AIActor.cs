/*
 * Runs one computer-controlled fighter: it picks a weapon loadout, searches for the nearest enemy,
 * chases it, shoots or rolls, walks toward the shrinking safe ring and takes poison-ring and
 * weapon damage. Only bots with isLocAI set run the decision logic in Update; every other client
 * replays their actions through the public RPC methods, while the Loc methods act locally and
 * forward the action through GameMain.Instance.localPlayerActor unless
 * PlayerData.Instance.isAIModel is set. Movement is planned by a NavMeshAgent, and Move copies its
 * transform onto the bot each frame, except while a roll moves the bot directly. The action field
 * holds the bot's state: Logic handles Idel and the three moving states, an attack ends when the
 * animation's fire-over callback returns the bot to idle, and a roll ends inside RollLogic. Start
 * must subscribe to the actor's fire callbacks before any attack, and OnDestroy removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvroLio.RuntimeDataProtection;
using EvroLio.Utils;
using UnityEngine;
using UnityEngine.AI;
using EldaTec;

//机器人
public class AIActor : Role
{
    /// <summary>
    /// Path planner for the bot; it is stopped whenever the bot idles, attacks or rolls, and
    /// started again by each new destination.
    /// </summary>
    public NavMeshAgent agent;//navmeshagent
    private Vector3 prvPos = Vector3.zero;//agent移动后的上一帧位置
    private int _targetID = -1;//搜索到的目标
    /// <summary>
    /// Current AI state. Logic handles Idel, MoveSafeZone, SearchRole and MoveGrass; Attack and
    /// Roll are left only through OnOpenFireOver and RollLogic.
    /// </summary>
    public EnumAIAction action = EnumAIAction.Idel;    
    public GameObject agentObj;
    private Vector3 moveSafeTragetPos = Vector3.zero;
    public Dictionary<string, AIWeaponData> weaponDataDict = new Dictionary<string, AIWeaponData>();
    /// <summary>
    /// Reset to 0 on every hit, including by other roles' GrenadeHurtLogic, and ShowRoleInfoLogic
    /// hides the bar once it reaches 5 seconds.
    /// </summary>
    public float showRoleInfoTime;//显示Name，血条时间
    private float searchCDTime;//搜寻半年cdTime
    /// <summary>
    /// Stays false until idleTime reaches robotTypeData.idelTime; ResetMaster sets it at once.
    /// </summary>
    private bool isStartAI;//是否开始AI逻辑
    private float idleTime;//开始前站立时间
    /// <summary>
    /// Starts at 1, so the first attack needs no wait; each attack sets it to 0 and FindRole
    /// attacks again only once Logic has counted it back up to 1 second.
    /// </summary>
    private float attackCDTime = 1;
    /// <summary>
    /// Has to name the weapon in use before its Shoot is called, both in DoRollLogicLoc and in the
    /// OnOpenFire animation callback.
    /// </summary>
    private string currentUseWeaponID = string.Empty;//当前使用的武器ID
    public Vector3 curPos = Vector3.zero;
    public Quaternion curRotation = Quaternion.identity;
    /// <summary>
    /// Only bots with this set run Logic, Move, the poison check and the weapon timers; the others
    /// are driven by RPC calls.
    /// </summary>
    public bool isLocAI = false;//是否本地AI控制    
    /// <summary>
    /// Gains 0.5 for every half-second check made outside the safe ring, and is not reset while the
    /// bot stands inside it.
    /// </summary>
    private float _elapsedTime;//PoisonRing伤害
    /// <summary>
    /// Half-second timer for CheckPoisonLogic.
    /// </summary>
    private float _poisonTime;//计算是否在毒圈时间
    public Transform myTransform;//本transform
    public RobotTypeData robotTypeData;//机器人类型
    // A bot the ring made brave stays so on its own; robotTypeData is the table row every bot of its type shares.
    bool isBrave;
    EnumRobotType RobotType
    {
        get { return isBrave ? EnumRobotType.Brave : robotTypeData.type; }
    }
    /// <summary>
    /// Taken from the chosen equipment row in InitWeaponData, and later used by ExitGame to pick
    /// the loot table.
    /// </summary>
    public int robotLootType = 0;//机器人掉落类型
    /// <summary>
    /// When true, the next idle frame in Logic plans a move toward the safe ring or grass once and
    /// then clears it; InitAIData, ResetMaster and OnOpenFireOver set it again.
    /// </summary>
    public bool isCheckPoison = true;//是否开始计算判断毒圈时间
    /// <summary>
    /// Limits FindRole to one search every 0.2 seconds.
    /// </summary>
    private float _findRoleTime;
    /// <summary>
    /// Guide markers created by ShowNaveMeshPath, kept so that the next redraw or ClearNaveMeshPath
    /// can destroy them.
    /// </summary>
    private List<GameObject> pathList = new List<GameObject>();//寻路轨迹

    private void Awake()
    {
        // Cached in Awake because InitAIData and Move use myTransform and may run before Start.
        myTransform = transform;
    }

    // Use this for initialization
    private void Start()
    {
        // Attacks fire bullets from these animation events, so the subscription has to be in place
        // before the first attack; OnDestroy removes both.
        actor.OnOpenFireCallback += OnOpenFire;
        actor.OnOpenFireOverCallback += OnOpenFireOver;        
    }

    //初始化数据
    public void InitAIData(int id, string nickName, Vector3 pos, int masterID, out string weaponDataJson, bool isInitWeapon = true)
    {
        // Resets the bot for a new life: a fresh RoleData with the given id, name and master, a
        // hidden health bar and the idle pose. When isInitWeapon is true it also rolls a loadout
        // and returns it as JSON through weaponDataJson; otherwise the JSON stays empty.
        weaponDataJson = string.Empty;
        isCheckPoison = true;
        action = EnumAIAction.Idel;
        myTransform.position = pos;
        // A new RoleData discards any hp, durability and death flag from before.
        roleData = new RoleData();
        roleData.initData(RoleSex.Man);
        roleData.isAI = true;
        roleData.id = id;
        roleData.nickName = nickName;
        roleData.masterID = masterID;
        roleInfo.gameObject.SetActive(false);
        roleInfo.RefeshHp(roleData.propDict[RolePropKey.Hp]);
        roleInfo.nameLabel.text = roleData.nickName;
        isShowRoleInfo = false;
        myTransform.name = roleData.nickName;
        actor.SetAction(EnumRoleAction.IDLE);
        if (isInitWeapon)
        {
            weaponDataJson = InitWeaponData();
        }
    }

    //初始化武器数据
    private string InitWeaponData()
    {
        // Rolls one weighted equipment row for this robot type, adds its weapons to weaponDataDict
        // and always adds "roll" with an endless count. The same entries are written to JSON
        // shaped as {"weapon": {0: {"id", "n"}, 1: ...}}, numbered in the order they were added.
        // Ids that are already in the dictionary are neither added nor written again.
        string weaponDataJson = string.Empty;
        Hashtable weaponJson = new Hashtable();
        Hashtable weaponListJson = new Hashtable();
        int totalCnt = 0;
        // The random value lies from 0 up to one below the summed weight of the rows listed in
        // robotTypeData.equip, and GetRobotEquipDataByWeight maps it to one row.
        int randomValue = UnityEngine.Random.Range(0, Singleton<DataManager>.Instance.robotEquipList.GetAllWeight(robotTypeData.equip));
        RobotEquipData robotEquipData = Singleton<DataManager>.Instance.robotEquipList.GetRobotEquipDataByWeight(robotTypeData.equip, randomValue);

        for (int i = 0; i < robotEquipData.weapon.Length; i++)
        {
            // Slots with an empty id or a count of 0 or less are skipped. For example, ids [A, ""]
            // with counts [30, 0] add only A with 30, followed by roll.
            if (!string.IsNullOrEmpty(robotEquipData.weapon[i]) && robotEquipData.count[i] > 0
                && !weaponDataDict.ContainsKey(robotEquipData.weapon[i]))
            {
                AIWeaponData aiWeaponData = new AIWeaponData();
                aiWeaponData.InitData(robotEquipData.weapon[i], robotEquipData.count[i]);
                weaponDataDict.Add(aiWeaponData.itemID, aiWeaponData);

                Hashtable singleWeaponJson = new Hashtable();
                singleWeaponJson["id"] = aiWeaponData.itemID;
                singleWeaponJson["n"] = robotEquipData.count[i];
                // totalCnt numbers the list entries 0, 1, 2 and so on, so the entries are numbered
                // in the same order as the dictionary adds.
                weaponListJson.Add(totalCnt, singleWeaponJson);
                totalCnt++;
            }
        }

        string[] defaultWeaponArr = new string[]{ "roll" };
        for (int i = 0; i < defaultWeaponArr.Length; i++)
        {
            if (!weaponDataDict.ContainsKey(defaultWeaponArr[i]))
            {
                AIWeaponData aiWeaponData = new AIWeaponData();
                // A count of -1 is used for weapons that have no ammo limit.
                aiWeaponData.InitData(defaultWeaponArr[i], -1);
                weaponDataDict.Add(aiWeaponData.itemID, aiWeaponData);

                Hashtable singleWeaponJson = new Hashtable();
                singleWeaponJson["id"] = aiWeaponData.itemID;
                singleWeaponJson["n"] = -1;
                weaponListJson.Add(totalCnt, singleWeaponJson);
                totalCnt++;
            }
        }
        robotLootType = robotEquipData.lootType;

        weaponJson["weapon"] = weaponListJson;
        weaponDataJson = EvroLio.Utils.FCJson.jsonEncode(weaponJson);

        return weaponDataJson;
    }

    /// <summary>
    /// Adds one weapon with the given count, for use when the loadout comes from elsewhere;
    /// Dictionary.Add throws if the id is already present.
    /// </summary>
    public void PushWeaponData(string itemId, int num)
    {
        AIWeaponData aiWeaponData = new AIWeaponData();
        aiWeaponData.InitData(itemId, num);
        weaponDataDict.Add(aiWeaponData.itemID, aiWeaponData);
    }

    //切换到站立待机状态
    private void InitIdel()
    {
        // Stops the agent and returns the bot to the Idel state, so the next Logic call searches
        // again.
        actor.SetAction(EnumRoleAction.IDLE);
        action = EnumAIAction.Idel;
        agent.isStopped = true;
    }

    private void Update()
    {
        // While the guide is running the bot does nothing but draw its path to the player.
        if (PlayerData.Instance.isGuiding
            && Singleton<UIGuideInMap>.Instance != null)
        {
            if (Singleton<UIGuideInMap>.Instance.isFindAIRole)
            {
                ShowNaveMeshPath();
            }
            return;
        }

        // Runs before the isLocAI check, so rolls started by DoRollLogicRPC also move on clients
        // that do not control the bot.
        RollLogic(Time.deltaTime);
        if (!isLocAI)
        {
            return;
        }
        float deltaTime = Time.deltaTime;
        if (!isStartAI)
        {
            // A bot stands still for robotTypeData.idelTime seconds before its AI starts.
            idleTime += deltaTime;
            if (idleTime >= robotTypeData.idelTime)
            {
                isStartAI = true;
            }
            return;
        }

        // Logic decides and sets the agent's destination first, and Move then copies the agent's
        // position onto the bot in the same frame.
        Logic();
        Move();
        CheckPoisonLogic();
        ShowRoleInfoLogic(deltaTime);//在其他玩家界面上显示BOSS个人信息
        // Weapon cooldowns tick only on the controlling client.
        foreach(AIWeaponData aiWeaponData in weaponDataDict.Values)
        {
            aiWeaponData.Update(deltaTime);
        }
        BufferLogic(deltaTime);
    }

    //在其他玩家界面上显示BOSS个人信息
    private void ShowRoleInfoLogic(float deltaTime)
    {
        if (isShowRoleInfo)
        {
            // The timer runs only while the bar is shown, and each new hit restarts it at zero.
            showRoleInfoTime += deltaTime;
            if (showRoleInfoTime >= 5)
            {
                isShowRoleInfo = false;
                roleInfo.gameObject.SetActive(false);
            }
        }
    }

    private void OnDestroy()
    {
        // The actor may already be gone when the bot is destroyed, so the unsubscribe is guarded.
        if (actor != null)
        {
            actor.OnOpenFireCallback -= OnOpenFire;
            actor.OnOpenFireOverCallback -= OnOpenFireOver;
        }
    }

    //根据agent更新自己的位置
    private void Move()
    {
        // The agent runs on a separate object and only supplies position and rotation. While the
        // bot rolls it moves itself, and RollLogic puts the agent back on it when the roll ends.
        if (isRoll)
        {
            return;
        }
        // Only controlling bots call Move, so on other clients the model is turned directly by
        // ReadyOpenFireRPC. The last line hands the copied position back to the agent.
        myTransform.position = agentObj.transform.position;
        actor.myTransform.rotation = agentObj.transform.rotation;

        agent.nextPosition = myTransform.position;
    }

    //计算是否处于毒圈
    private void CheckPoisonLogic()
    {
        // Checks every 0.5 seconds, keeping the remainder. For example, frames of 0.3 seconds
        // check on the second frame and carry 0.1 forward.
        if (_poisonTime >= 0.5f)
        {
            _poisonTime -= 0.5f;
            if (Singleton<PoisonRingManager>.Instance != null)
            {
                // Squared distance is compared with CurScale squared, which avoids a square root.
                // A bot 12 units from bPosSpr with CurScale 10 gives 144 ≥ 100, so it counts as
                // outside.
                float dis = (myTransform.position - Singleton<PoisonRingManager>.Instance.bPosSpr.transform.position).sqrMagnitude;
                // While maxRing is 0 every position counts as safe.
                if (Singleton<PoisonRingManager>.Instance.maxRing != 0 && dis >= (Singleton<PoisonRingManager>.Instance.CurScale * Singleton<PoisonRingManager>.Instance.CurScale))
                {
                    DoPoisonRingHurtLogic(false);
                }
                else
                {
                    DoPoisonRingHurtLogic(true);
                }
            }
        }

        _poisonTime += Time.deltaTime;
    }

    //毒圈伤害
    private void DoPoisonRingHurtLogic(bool isInSafeRegion)
    {
        if (!isInSafeRegion)
        {
            // Damage comes once _elapsedTime has reached hurtTime. With hurtTime 2 the first
            // outside check finds 0 and later checks find 0.5, 1 and 1.5, so the fifth check
            // hurts, and after that every fourth half-second check does.
            if (_elapsedTime >= Singleton<PoisonRingManager>.Instance.bigRingInfoData.hurtTime)
            {
                _elapsedTime -= Singleton<PoisonRingManager>.Instance.bigRingInfoData.hurtTime;
                roleData.propDict[RolePropKey.Hp] = roleData.propDict[RolePropKey.Hp] - Singleton<PoisonRingManager>.Instance.bigRingInfoData.hurtValue;
                                
                if (!roleData.isDead)
                {
                    if (roleData.propDict[RolePropKey.Hp] <= 0)
                    {
                        // In networked play the local player object broadcasts this death, and
                        // then the bot is handled locally.
                        if (!PlayerData.Instance.isAIModel)
                        {
                            GameMain.Instance.localPlayerActor.AIExitGame(roleData.id, 0, 0, string.Empty, EldaTec.Localization.Get("IDS_NAME_POISON"));
                        }
                        // ExitGame marks the bot dead and schedules Destroy, which Unity carries
                        // out at the end of the frame, so ClearData can still read roleData
                        // afterward to remove the bot from the registries.
                        ExitGame(0, 0, string.Empty, EldaTec.Localization.Get("IDS_NAME_POISON"));//处理死亡逻辑
                        ClearData();
                    }
                    else
                    {
                        EncryptInt zeroHp = new EncryptInt(0);
                        // Clamps the displayed value so the bar never shows negative hp.
                        roleInfo.RefeshHp(roleData.propDict[RolePropKey.Hp] < zeroHp ? zeroHp : roleData.propDict[RolePropKey.Hp]);
                        // Sends the amount of damage, not the remaining hp, because AIRefreshHpRPC
                        // subtracts it on the other clients.
                        GameMain.Instance.localPlayerActor.AIRefreshHp(roleData.id, Singleton<PoisonRingManager>.Instance.bigRingInfoData.hurtValue);
                    }
                }
            }

            // The timer grows only while the bot is outside the ring.
            _elapsedTime += 0.5f;
        }
    }

    //初始化AI数据
    public void ResetMaster()
    {
        // Starts the AI at once with no idle wait, rolls weapons again (InitWeaponData skips ids
        // already held, and the JSON is ignored) and puts the bot in idle with a ring check
        // pending.
        isStartAI = true;
        isCheckPoison = true;
        prvPos = myTransform.position;
        InitWeaponData();
        InitIdel();
    }

    //AI默认方法
    private void FindRole(EnumAIAction curAction)
    {
        // Runs at most every 0.2 seconds. On a search frame the timer drops by 0.2 and then gains
        // the frame time, at the end or at the early return for an empty search.
        if (_findRoleTime >= 0.2f)
        {
            _findRoleTime -= 0.2f;
            float minAtkDistance;
            Role findRole = null;
            bool roleInGrass;
            // SearchRoleTargetRole compares squared distances, so the view range is squared here;
            // viewRange 10 gives 100.
            findRole = SearchRoleTargetRole(robotTypeData.viewRange * robotTypeData.viewRange, out minAtkDistance, out roleInGrass);//搜寻身边目标
            if (findRole == null)
            {
                // A Normal bot that sees someone only inside another grass patch walks to a random
                // grass spot, unless it is already doing so. A zero vector from
                // GetRandomInGrassPos, or a spot with no path, leaves the state unchanged.
                if (RobotType == EnumRobotType.Normal && roleInGrass && curAction != EnumAIAction.MoveGrass)
                {
                    Vector3 randomPos = GameMain.Instance.GetRandomInGrassPos();
                    if (randomPos != Vector3.zero)
                    {
                        UnityEngine.AI.NavMeshPath navMeshPath = new UnityEngine.AI.NavMeshPath(); ;
                        if (agent.CalculatePath(randomPos, navMeshPath))
                        {
                            actor.SetAction(EnumRoleAction.RUN);
                            action = EnumAIAction.MoveGrass;
                            agent.isStopped = false;
                            agent.SetDestination(randomPos);
                        }
                    }
                }
                _findRoleTime += Time.deltaTime;
                return;
            }

            // minAtkDistance goes in as the target's squared distance and comes back as the chosen
            // weapon's plain atkDistance, or 0 for roll. A target 6 units away gives 36, and a
            // weapon with atkDistance 8 qualifies because 64 ≥ 36.
            string useWeaponID = CurrentUseWeapon(minAtkDistance, out minAtkDistance);
            if (string.IsNullOrEmpty(useWeaponID))
            {
                // No weapon reaches the target. A bot that is not Insidious and is standing idle
                // chases a point offset by 0.5 to 1 unit on x and z; Insidious bots never chase
                // here.
                if (RobotType != EnumRobotType.Insidious && curAction == EnumAIAction.Idel)
                {
                    //缓存目标对象，追踪时追索该对象
                    _targetID = findRole.roleData.id;
                    Vector3 targetPos = new Vector3(findRole.transform.position.x + UnityEngine.Random.Range(0.5f, 1f)
                        , findRole.transform.position.y
                        , findRole.transform.position.z + UnityEngine.Random.Range(0.5f, 1f));
                    FindTargetRole(targetPos);
                }
            }
            else if (attackCDTime >= 1)//武器CD已满
            {
                // A roll starts along the model's current facing and is sent to the other clients;
                // it ignores where the target is.
                if (useWeaponID == "roll")//滚轮
                {
                    currentUseWeaponID = "roll";
                    DoRollLogicLoc(currentUseWeaponID, actor.myTransform.forward);
                    if (!PlayerData.Instance.isAIModel)
                    {
                        GameMain.Instance.localPlayerActor.AIDoRollLogicLoc(roleData.id, currentUseWeaponID, actor.myTransform.forward);
                    }
                    return;
                }
                else if (findRole.GrassID == -1 || GrassID == findRole.GrassID)
                {
                    // Fires only if the target is outside any grass or in the same patch as this
                    // bot; otherwise the else branch below runs.
                    currentUseWeaponID = useWeaponID;
                    if (weaponDataDict.ContainsKey(currentUseWeaponID))
                    {
                        // If the line of sight is blocked, the bot walks to the target's exact
                        // position instead.
                        if (IsCanShoot(minAtkDistance, findRole.transform.position))
                        {////在射击范围之内
                            // The direction points from the bot to the target. The bot's own
                            // ReadyOpenFireLoc and the forwarded call each add their own random
                            // spread.
                            ReadyOpenFireLoc(-(myTransform.position - findRole.transform.position).normalized
                                            , weaponDataDict[currentUseWeaponID].skillInfo
                                            , Vector3.Distance(myTransform.position, findRole.transform.position)
                                            , findRole.transform.position);
                            if (!PlayerData.Instance.isAIModel)
                            {
                                GameMain.Instance.localPlayerActor.AIOnOpenFire(roleData.id, -(myTransform.position - findRole.transform.position).normalized, currentUseWeaponID, Vector3.Distance(myTransform.position, findRole.transform.position), findRole.transform.position);
                            }
                        }
                        else
                        {
                            FindTargetRole(findRole.transform.position);
                        }
                    }
                }
                else
                {
                    // Only bots that are not Normal get here, because SearchRoleTargetRole drops
                    // grass-hidden targets for Normal bots; they chase an offset point near the
                    // target.
                    Vector3 targetPos = new Vector3(findRole.transform.position.x + UnityEngine.Random.Range(0.5f, 1f)
                                                    , findRole.transform.position.y
                                                    , findRole.transform.position.z + UnityEngine.Random.Range(0.5f, 1f));
                    FindTargetRole(targetPos);
                }
            }
        }

        _findRoleTime += Time.deltaTime;
    }

    //追踪指定Role
    private void FindTargetRole(Vector3 pos)
    {
        // The state changes only if a path to pos can be computed; otherwise the bot keeps its
        // current action.
        UnityEngine.AI.NavMeshPath navMeshPath = new UnityEngine.AI.NavMeshPath();
        if (agent.CalculatePath(pos, navMeshPath))
        {
            actor.SetAction(EnumRoleAction.RUN);
            action = EnumAIAction.SearchRole;
            agent.isStopped = false;
            agent.SetDestination(pos);
        }
    }

    //滚轮逻辑//本机上滚轮，发给服务器执行滚轮
    private void DoRollLogicLoc(string itemID, Vector3 dir)
    {
        // Stops the agent, faces the roll direction, counts the roll as an attack for the 1 second
        // cooldown, uses one roll charge and starts the 0.66 second roll.
        agent.isStopped = true;
        bulletDir = dir;
        agentObj.transform.rotation = Quaternion.LookRotation(bulletDir);

        action = EnumAIAction.Roll;
        actor.SetAction(weaponDataDict[itemID].skillInfo.action);
        actor.ShowCurWeaponModel(weaponDataDict[itemID].skillInfo.itemId, roleData.sex, false);
        attackCDTime = 0;
        // Uses currentUseWeaponID, so the caller has to set it to itemID first, as FindRole does.
        weaponDataDict[currentUseWeaponID].Shoot();

        InitRollLogic(weaponDataDict[itemID].skillInfo.atkRangeVar);
    }

    //滚轮逻辑//其他在服务器上执行的滚轮
    public void DoRollLogicRPC(string itemID, Vector3 dir)
    {
        // The remote version only plays the roll and moves the bot; it touches neither the
        // cooldown nor the charges.
        bulletDir = dir;

        actor.SetAction(weaponDataDict[itemID].skillInfo.action);
        actor.ShowCurWeaponModel(weaponDataDict[itemID].skillInfo.itemId, roleData.sex, false);
        InitRollLogic(weaponDataDict[itemID].skillInfo.atkRangeVar);
    }

    private void Logic()
    {
        // Counts up the time since the last attack, which FindRole compares with 1 second.
        attackCDTime += Time.deltaTime;
        switch (action) 
        {            
            case EnumAIAction.MoveSafeZone:
            case EnumAIAction.SearchRole:
            case EnumAIAction.MoveGrass:
                // Anything under 1 unit left counts as arrival and sends the bot to idle; a
                // reading of exactly 0 does not, and in that case FindRole keeps searching while
                // the bot moves.
                if (agent.remainingDistance != 0f && agent.remainingDistance < 1)
                {
                    InitIdel();
                }
                else
                {
                    FindRole(action);
                }
                break;
        }
        // From idle the bot first plans a move when a ring check is pending, and then searches for
        // targets.
        if (action == EnumAIAction.Idel)
        {            
            if (isCheckPoison)
            {
                // Cleared at once, so the plan is made only once until OnOpenFireOver, InitAIData
                // or ResetMaster sets the flag again.
                isCheckPoison = false;
                if (RobotType != EnumRobotType.Insidious)
                {
                    CheckSafeRegionLogic();
                }
                else
                {
                    // An Insidious bot heads for a random grass spot instead of the ring. It uses
                    // the MoveSafeZone state, so arrival returns it to idle the same way.
                    Vector3 randomPos = GameMain.Instance.GetRandomInGrassPos();
                    if (randomPos != Vector3.zero)
                    {
                        UnityEngine.AI.NavMeshPath navMeshPath = new UnityEngine.AI.NavMeshPath(); ;
                        if (agent.CalculatePath(randomPos, navMeshPath))
                        {
                            actor.SetAction(EnumRoleAction.RUN);
                            action = EnumAIAction.MoveSafeZone;
                            agent.isStopped = false;
                            agent.SetDestination(randomPos);
                            // Skips this frame's search, so the bot leaves at once rather than
                            // starting an attack.
                            return;
                        }
                        else
                        {
                            // Without reachable grass the bot becomes Brave for the rest of its
                            // life and goes to the ring the way other bots do.
                            isBrave = true;
                            CheckSafeRegionLogic();
                        }
                    }
                    else
                    {
                        isBrave = true;
                        CheckSafeRegionLogic();
                    }
                }
            }//end check poison

            // Runs every idle frame, with FindRole's own 0.2 second limit.
            FindRole(action);
        }        
    }

    //检查毒圈方法
    private void CheckSafeRegionLogic()
    {
        // This is the distance still to cover to enter the small ring. Example: 23.7 from the
        // centre with radius 20 gives 3.7.
        float needRunDistance = (Vector3.Distance(myTransform.position, Singleton<PoisonRingManager>.Instance.sPosSpr.transform.position) - (Singleton<PoisonRingManager>.Instance.smallRingInfoData.radius));//需要跑进毒圈的距离
    
        // The value is negative or small when the bot is already inside the ring, and then nothing
        // is planned. Anything 0.5 or more triggers a run.
        if (needRunDistance >= 0.5f)
        {
            // Moving needRunDistance toward the centre lands on the ring edge; in the 23.7 and
            // radius 20 example the target point is 3.7 units inward, 20 from the centre.
            Vector3 dir = (myTransform.position - Singleton<PoisonRingManager>.Instance.sPosSpr.transform.position).normalized;
            Vector3 runToPos = myTransform.position - dir * needRunDistance;
            UnityEngine.AI.NavMeshPath navMeshPath = new UnityEngine.AI.NavMeshPath(); ;
            // If no path can be computed the bot stays idle and only searches.
            if (agent.CalculatePath(runToPos, navMeshPath))
            {
                actor.SetAction(EnumRoleAction.RUN);
                action = EnumAIAction.MoveSafeZone;
                agent.isStopped = false;
                agent.SetDestination(runToPos);//往毒圈最近点跑
            }
        }
    }

    //判断是否可以射击
    private bool IsCanShoot(float atkDistance, Vector3 targetPos)
    {
        // Casts from 1 unit above the bot's feet toward 1 unit above the target's, which keeps the
        // ray off the ground.
        Vector3 origin = new Vector3(myTransform.position.x, myTransform.position.y + 1, myTransform.position.z);
        Vector3 direction = -(origin - new Vector3(targetPos.x, targetPos.y + 1, targetPos.z)).normalized;
        Ray ray = new Ray(origin, direction);
        RaycastHit hitInfo;
        // The ray is only atkDistance long, so blockers beyond the weapon's reach are ignored.
        if (Physics.Raycast(ray, out hitInfo, atkDistance))
        {//如果遇到障碍物
            GameObject go = hitInfo.transform.gameObject;

            // A House blocks the shot in every case.
            House house = go.GetComponent<House>();
            if (house != null)
            {
                return false;
            }

            // A Wall blocks the shot unless isAir is set on it.
            Wall wall = go.GetComponent<Wall>();
            if (wall != null && !wall.isAir)
            {
                return false;
            }
        }
        
        // No hit, or a hit on anything else, allows the shot.
        return true;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Bullets with isStop set, and the bot's own bullets, are ignored.
        Bullet bullet = other.transform.GetComponent<Bullet>();
        if (bullet != null && !bullet.isStop)
        {
            Role sender = bullet.sender;
            if (sender != null && sender != this)
            {
                // Bazooka bullets are handed to the bazooka logic, which skips the hit handling
                // below.
                if (sender.roleData.skillID == (int)SkillID.BAZOOKA)
                {
                    Singleton<SkillManager>.Instance.DoBazookaBullet(bullet, bullet.transform.position);
                }
                else
                {
                    // Key "1" stands for being hit, compared with the skill's buffTakeEffect list.
                    CheckBuffByHit(sender.roleData.skillID, "1");
                    // Deactivating the bullet keeps it from hitting anything more.
                    bullet.gameObject.SetActive(false);

                    //播放碰撞效果
                    Singleton<SkillManager>.Instance.PlayEffectHit(myTransform.position);

                    // The hit shows this bot's bar for 5 seconds and restarts the timer.
                    isShowRoleInfo = true;
                    showRoleInfoTime = 0;
                    roleInfo.gameObject.SetActive(true);//是AI 设置头顶血条

                    // Damage is worked out only on the client that owns the shot, meaning the
                    // local player's bullets or those of a bot whose master is the local player,
                    // so each hit is counted once and then broadcast by HurtLogic.
                    if (!sender.roleData.isAI)
                    {
                        if (sender.roleData.id == GameMain.Instance.localPlayerActor.roleData.id)
                        {//如果子弹拥有者是本机
                            if (HurtLogic(sender.roleData, bullet.skillID, 0f, false, bullet.comboCount))
                            {
                                ClearData();
                            }
                        }
                    }
                    else if (sender.roleData.masterID == GameMain.Instance.localPlayerActor.roleData.id)
                    {//如果子弹拥有者是本机的召唤角色
                        if (HurtLogic(sender.roleData, bullet.skillID, 0f, false, bullet.comboCount))
                        {
                            ClearData();
                        }
                    }
                }
            }
        }
    }

    //清理自身相关数据
    public void ClearData()
    {
        // Removes the bot from both id lists and from aiActorDict, then refreshes the kill and
        // alive counts and checks whether the match is over. It is called after the bot has died.
        if (GameMain.Instance.localPlayerActor.otherAiIdList.Contains(roleData.id))
        {
            GameMain.Instance.localPlayerActor.otherAiIdList.Remove(roleData.id);
        }
        if (GameMain.Instance.localPlayerActor.aiIdList.Contains(roleData.id))
        {
            GameMain.Instance.localPlayerActor.aiIdList.Remove(roleData.id);
        }
        GameMain.Instance.aiActorDict.Remove(roleData.id);
        GameMain.Instance.RefreshKillNumber();
        GameMain.Instance.RefreshAliveNum();
        // Called after the removals so the alive count no longer includes this bot.
        GameMain.Instance.CheckGameOver();
    }
    
    //角色受到伤害的逻辑
    public bool HurtLogic(RoleData data, int skillID, float distance = 0, bool isAtkMySelf = false, int comboCount = 0)
    {
        // Takes the skill's damage, scales it by distance for grenades, lets the armor absorb part
        // of it and applies the rest to hp. It returns true only when this hit kills a living bot,
        // so that the caller can call ClearData or remove the bot from aiActorDict.
        bool isAlreadyDead = false;
        //1.计算自身名称及加血UI
        //2.计算自身HP和Durability值
        //3.RPC发给在客户端的自身
        SkillInfoData skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID);

        // A combo skill keeps one value per hit in atk, separated by commas. With "10,15,30",
        // comboCount 1 gives 15, and comboCount 5 is out of range and falls back to 10.
        int damageOri = 0;
        if (skillInfo.isCombo == 0)
        {
            damageOri = int.Parse(skillInfo.atk);
        }
        else
        {
            string[] comboArr = skillInfo.atk.Split(',');
            if (comboCount < comboArr.Length)
            {
                damageOri = int.Parse(comboArr[comboCount]);
            }
            else
            {
                damageOri = int.Parse(comboArr[0]);
            }
        }
        int damage = damageOri;

        if (skillInfo.itemId == "grenade")//丢雷
        {
            // Falls off in a straight line from atk at the centre to grenade_damage_min at the
            // edge. With atk 100, minimum 20, atkRangeVar 5 and distance 2, the damage is (1 −
            // 0.4) × 80 + 20 = 68.
            int atkArea = damageOri;
            int damageMin = (int)Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("grenade_damage_min");
            damage = (int)((1 - distance / skillInfo.atkRangeVar) * (atkArea - damageMin)) + damageMin;
        }

        // Armor is read from slot 6 of weaponIconStateDict, and var2 is the share that durability
        // absorbs. With damage 40, ratio 0.6 and durability 100, hurt is 16 and durability falls
        // to 76. With durability 10 it breaks: hurt is 40 − 10 + 4 = 34 and durability is set to
        // 0.
        int hurt = damage;
        if (roleData.Durability > 0
            && roleData.weaponIconStateDict[6] != string.Empty)
        {
            string armorItemID = roleData.weaponIconStateDict[6];
            float reduceRatio = float.Parse(Singleton<DataManager>.Instance.itemDataList.itemDict[armorItemID].var2);

            if ((roleData.Durability - damage * reduceRatio) < 0)
            {
                hurt = damage - roleData.Durability + (int)(roleData.Durability * (1 - reduceRatio));
                roleData.Durability = 0;
            }
            else
            {
                hurt = (int)(damage * (1 - reduceRatio));
                roleData.Durability = roleData.Durability - (int)(damage * reduceRatio);
            }
        }

        if (!roleData.isDead)
        {
            // A lethal hit does not lower hp here; ExitGame handles the death and sets the bar to
            // 0.
            if ((roleData.propDict[RolePropKey.Hp] - hurt) <= 0)//如果自身没有血量了
            {
                if (!PlayerData.Instance.isAIModel)
                {
                    GameMain.Instance.localPlayerActor.AIExitGame(roleData.id, data.id, skillID, string.Empty, data.nickName);
                }
                // The killer's id and name are passed on for the kill feed and the kill-streak
                // count.
                ExitGame(data.id, skillID, string.Empty, data.nickName);
                isAlreadyDead = true;
            }
            else
            {
                // Broadcasts the damage amount before applying it locally, and the other clients
                // subtract the same value.
                if (!PlayerData.Instance.isAIModel)
                {
                    GameMain.Instance.localPlayerActor.AIRefreshHp(roleData.id, hurt);
                }
                RefreshHp(hurt);
            }
        }

        return isAlreadyDead;
    }

    private void RefreshHp(int hp)
    {
        // Subtracts the given damage; it does not set an absolute hp value.
        roleData.propDict[RolePropKey.Hp] = roleData.propDict[RolePropKey.Hp] - hp;
        roleInfo.RefeshHp(roleData.propDict[RolePropKey.Hp]);
    }

    //玩家HP刷新
    public void AIRefreshHpRPC(int hp)
    {
        // Applies damage that another client has already worked out.
        RefreshHp(hp);
    }

    private void ExitGame(int killerID = 0, int skillID = 0, string hitSTR = "", string killName = "notoxic circle")
    {
        // Set first, so a later poison tick or hit sees the bot as dead and does not kill it
        // again.
        roleData.isDead = true;

        // Both values are parsed as whole timestamps, and their difference picks the loot row for
        // this stage of the match.
        int leftTime = int.Parse(Utils.GetTimeStamp(true)) - int.Parse(PlayerData.Instance.enterGameTime);
        Dictionary<string, EncryptInt> aiWeaponDataDict = new Dictionary<string, EncryptInt>();
        RobotLootData robotLootData = Singleton<DataManager>.Instance.robotLootList.GetRobotLootDataByLootTypeAndTime(robotLootType, leftTime);

        for (int i = 0; i < robotLootData.weapon.Length; i++)
        {
            if (!string.IsNullOrEmpty(robotLootData.weapon[i]))
            {
                int count = 0;
                // A count is either one number or "a|b". For a range Random.Range returns a value
                // from a up to b − 1, so "2|5" drops 2, 3 or 4.
                string[] dropCountArr = robotLootData.count[i].Split(new char[] { '|' });
                if (dropCountArr.Length == 1)
                {
                    count = int.Parse(dropCountArr[0]);
                }
                else if (dropCountArr.Length == 2)
                {
                    count = UnityEngine.Random.Range(int.Parse(dropCountArr[0]), int.Parse(dropCountArr[1]));
                }

                if (count > 0)
                {
                    // A weapon id that appears twice in one loot row makes Dictionary.Add throw.
                    aiWeaponDataDict.Add(robotLootData.weapon[i], count);
                }
            }
        }

        // No box is spawned when every count comes out as 0.
        if (aiWeaponDataDict.Count > 0)
        {
            // Whatever armor durability is left goes into the drop.
            GameMain.Instance.DropBoxMasterClient(myTransform.position, aiWeaponDataDict, roleData.Durability);
        }

        roleInfo.RefeshHp(0);
        string killBySkillName = string.Empty;
        // A killerID of 0 means there was no killer, as with poison, so a plain death message is
        // shown.
        if (killerID != 0)
        {
            SkillInfoData skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID);
            killBySkillName = skillInfo.name;
            
            GameMain.Instance.ShowKillInfo(string.Format(EldaTec.Localization.Get("IDS_DES_KILL_REMINDER"), killName, roleData.nickName, EldaTec.Localization.Get(killBySkillName)));
            // Only the killer's own client plays the skill's hit sound.
            if (GameMain.Instance.localPlayerActor.roleData.id == killerID)
            {
                Singleton<SoundManager>.Instance.GenerateAndPlayAuidoSFX(skillInfo.bulletHitSfx);
            }
            CheckSuperGodInfo(killerID, killName);
        }
        else
        {
            GameMain.Instance.ShowKillInfo(string.Format(EldaTec.Localization.Get("IDS_DES_DIE_WAY"), roleData.nickName));
        }

        // ExitGame does not call ClearData, so every caller has to do it.
        Destroy(gameObject);
    }

    //玩家被杀的广播显示
    public void AIExitGameRPC(int killerID = 0, int skillID = 0, string hitSTR = "", string killName = "notoxic circle")
    {
        // The remote version repeats the kill feed, sound and streak but drops no loot and sets no
        // isDead; the client that ran ExitGame has already dropped the loot.
        roleInfo.RefeshHp(0);
        string killBySkillName = string.Empty;
        if (killerID != 0)
        {
            SkillInfoData skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID);
            killBySkillName = skillInfo.name;
            
            GameMain.Instance.ShowKillInfo(string.Format(EldaTec.Localization.Get("IDS_DES_KILL_REMINDER"), killName, roleData.nickName, EldaTec.Localization.Get(killBySkillName)));
            if (GameMain.Instance.localPlayerActor.roleData.id == killerID)
            {
                Singleton<SoundManager>.Instance.GenerateAndPlayAuidoSFX(skillInfo.bulletHitSfx);
            }
            CheckSuperGodInfo(killerID, killName);
        }
        else
        {
            GameMain.Instance.ShowKillInfo(string.Format(EldaTec.Localization.Get("IDS_DES_DIE_WAY"), roleData.nickName));
        }

        Destroy(gameObject);
        // Called after Destroy, which only happens at the end of the frame, so roleData can still
        // be read here.
        ClearData();
    }

    //检测玩家是否报喜
    private void CheckSuperGodInfo(int killerID, string killName)
    {
        // Adds the victim's name to the killer's list, creating the list on the first kill.
        if (GameMain.Instance.killInfoDict.ContainsKey(killerID))
        {
            GameMain.Instance.killInfoDict[killerID].Add(roleData.nickName);
        }
        else
        {
            GameMain.Instance.killInfoDict.Add(killerID, new List<string>());
            GameMain.Instance.killInfoDict[killerID].Add(roleData.nickName);
        }

        // The announcement comes at 3 kills and again for every kill after that, each time with
        // the current count.
        if (GameMain.Instance.killInfoDict[killerID].Count >= 3)
        {
            GameMain.Instance.ShowSuperGodInfo(killerID, killName, GameMain.Instance.killInfoDict[killerID].Count);
        }
    }
    
    public override void GrenadeHurtLogic(int skillID)
    {
        // Hits every role within atkRangeVar of roleData.scopePosition, which ReadyOpenFireLoc set
        // to the target's position: server players, the local player and every other bot, but not
        // this one. Damage falls off with distance inside HurtLogic.
        bool isAlreadyDead = false;
        SkillInfoData skillInfo = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID);

        int atkDis = skillInfo.atkRangeVar;

        foreach (var playerActor in GameMain.Instance.serverPlayerActorDict.Values)
        {
            if (playerActor != null)
            {
                float distanceInScope = Vector3.Distance(roleData.scopePosition, playerActor.myTransform.position);
                if (distanceInScope <= atkDis)
                {
                    playerActor.isShowRoleInfo = true;
                    playerActor.showRoleInfoTime = 0;
                    playerActor.roleInfo.gameObject.SetActive(true);

                    // The result is not used; that player's own HurtLogic takes care of its death.
                    playerActor.HurtLogic(roleData, skillID, distanceInScope);
                    isAlreadyDead = true;
                }
            }
        }

        if (GameMain.Instance.localPlayerActor != null)
        {
            float distanceInScope = Vector3.Distance(roleData.scopePosition, GameMain.Instance.localPlayerActor.myTransform.position);           
            if (distanceInScope <= atkDis)
            {
                GameMain.Instance.localPlayerActor.isShowRoleInfo = true;
                GameMain.Instance.localPlayerActor.showRoleInfoTime = 0;
                GameMain.Instance.localPlayerActor.roleInfo.gameObject.SetActive(true);

                GameMain.Instance.localPlayerActor.HurtLogic(roleData, skillID, distanceInScope);
                isAlreadyDead = true;
            }
        }

        // Killed bots are collected and removed from aiActorDict after the loop, because removing
        // them while iterating over its Values would break the enumeration.
        List<int> aiKeyList = new List<int>();
        foreach (var aiActor in GameMain.Instance.aiActorDict.Values)
        {
            if (aiActor != null && aiActor != this)
            {
                float distanceInScope = Vector3.Distance(roleData.scopePosition, aiActor.myTransform.position);
                if (distanceInScope <= atkDis)
                {
                    aiActor.isShowRoleInfo = true;
                    aiActor.showRoleInfoTime = 0;
                    aiActor.roleInfo.gameObject.SetActive(true);

                    if (aiActor.HurtLogic(roleData, skillID, distanceInScope))
                    {
                        aiKeyList.Add(aiActor.roleData.id);
                    }
                }
            }
        }

        // Removes every killed bot and refreshes the counts only once, however many bots died.
        if (aiKeyList.Count > 0)
        {
            isAlreadyDead = true;
            foreach (int key in aiKeyList)
            {
                GameMain.Instance.aiActorDict.Remove(key);
                GameMain.Instance.localPlayerActor.aiIdList.Remove(key);
                GameMain.Instance.localPlayerActor.otherAiIdList.Remove(key);
            }
            GameMain.Instance.RefreshKillNumber();
            GameMain.Instance.RefreshAliveNum();
            GameMain.Instance.CheckGameOver();
        }
    }

    public override void BazookaHurtLogic(int skillID, Vector3 pos)
    {
        
    }

    //通过策划的优先级去获取当前对应武器
    //1.特殊武器如滚轮（预留）
    //2.最大武器不在判断范围之内
    //3.默认武器（ = -1）
    public string CurrentUseWeapon(float viewDistance, out float minAtkDistance)
    {
        // Tries roll first, then grenade, then the longest-range weapon that can shoot and reaches
        // the target; viewDistance is a squared distance and is compared with atkDistance squared.
        // An empty result means no weapon can reach.
        string useWeaponID = string.Empty;
        minAtkDistance = 0f;
        if (weaponDataDict.ContainsKey("roll"))//roll特殊
        {
            // Random.Range(1, 100) gives 1 to 99, so with rollP 30 the roll is chosen 30 times in
            // 99 when it is ready.
            int randomRoll = UnityEngine.Random.Range(1, 100);
            if (weaponDataDict["roll"].IsCanShoot() && randomRoll <= robotTypeData.rollP)
            {
                return "roll";
            }
        }

        // The grenade is tried only when the target is inside its range, and then only with a
        // chance of grenadeP in 99.
        if (weaponDataDict.ContainsKey("grenade") && (weaponDataDict["grenade"].skillInfo.atkDistance//如果手雷在视野范围之内
            * weaponDataDict["grenade"].skillInfo.atkDistance >= viewDistance))
        {
            int randomGrenade = UnityEngine.Random.Range(1, 100);
            if (weaponDataDict["grenade"].IsCanShoot() && randomGrenade <= robotTypeData.grenadeP)
            {
                minAtkDistance = weaponDataDict["grenade"].skillInfo.atkDistance;
                return "grenade";
            }
        }

        // Keeps the longest atkDistance among the weapons that are ready and reach the target; on
        // a tie the one found first stays. Every weapon except the grenade, roll included, can win
        // here.
        foreach (AIWeaponData aiWeaponData in weaponDataDict.Values)
        {
            if ((aiWeaponData.itemID != "grenade") && (aiWeaponData.IsCanShoot()) && (aiWeaponData.skillInfo.atkDistance//优先考虑远距离武器或者手雷
            * aiWeaponData.skillInfo.atkDistance >= viewDistance))
            {
                if (useWeaponID == string.Empty)//默认武器ID为null
                {
                    useWeaponID = aiWeaponData.itemID;
                    minAtkDistance = aiWeaponData.skillInfo.atkDistance;
                }
                else if (aiWeaponData.skillInfo.atkDistance > weaponDataDict[useWeaponID].skillInfo.atkDistance)
                {
                    useWeaponID = aiWeaponData.itemID;
                    minAtkDistance = aiWeaponData.skillInfo.atkDistance;
                }
            }
        }

        return useWeaponID;
    }

    //搜寻视野范围之内的目标
    private Role SearchRoleTargetRole(float viewDistacne, out float minDistance, out bool roleInGrass)
    {
        // Returns the nearest role inside the squared view distance among server players, the
        // local player and other bots. minDistance comes back as that squared distance, or −1 if
        // there is none.
        minDistance = -1f;
        roleInGrass = false;
        Role targetRole = null;
        foreach (var playerActor in GameMain.Instance.serverPlayerActorDict.Values)
        {
            if (playerActor != null)
            {
                float distanceInScope = (myTransform.position - playerActor.myTransform.position).sqrMagnitude;
                if (distanceInScope <= viewDistacne)
                {
                    // Normal bots skip any role inside a different grass patch, but report through
                    // roleInGrass that one was seen.
                    if (RobotType == EnumRobotType.Normal && playerActor.GrassID != -1 && playerActor.GrassID != GrassID)
                    {//如果目标在草丛里
                        roleInGrass = true;
                        continue;
                    }
                    // −1 marks that no candidate has been found yet, so the first role in range is
                    // taken.
                    if (minDistance == -1f)
                    {
                        minDistance = distanceInScope;
                        targetRole = playerActor;
                    }
                    else if (distanceInScope < minDistance)
                    {
                        minDistance = distanceInScope;
                        targetRole = playerActor;
                    }
                }
            }
        }

        if (GameMain.Instance.localPlayerActor != null)
        {            
            float distanceInScope = (myTransform.position - GameMain.Instance.localPlayerActor.myTransform.position).sqrMagnitude;
            // The local player is counted only strictly inside the range, while the other roles
            // are counted at exactly the limit as well.
            if (distanceInScope < viewDistacne)
            {
                bool inConsiderRange = true;
                if (RobotType == EnumRobotType.Normal && GameMain.Instance.localPlayerActor.GrassID != -1 && GrassID != GameMain.Instance.localPlayerActor.GrassID)
                {
                    roleInGrass = true;
                    inConsiderRange = false;
                }
                if (inConsiderRange)
                {
                    if (minDistance == -1)
                    {
                        minDistance = distanceInScope;
                        targetRole = GameMain.Instance.localPlayerActor;
                    }
                    else if (distanceInScope < minDistance)
                    {
                        minDistance = distanceInScope;
                        targetRole = GameMain.Instance.localPlayerActor;
                    }
                }
            }           
        }

        // This bot is left out so that it never targets itself.
        foreach (var aiActor in GameMain.Instance.aiActorDict.Values)
        {
            if (aiActor != null && aiActor != this)
            {
                float distanceInScope = (myTransform.position - aiActor.myTransform.position).sqrMagnitude;
                if (distanceInScope <= viewDistacne)
                {
                    if (RobotType == EnumRobotType.Normal && aiActor.GrassID != -1 && GrassID != aiActor.GrassID)
                    {//如果目标在草丛里
                        roleInGrass = true;
                        continue;
                    }
                    if (minDistance == -1)
                    {
                        minDistance = distanceInScope;
                        targetRole = aiActor;
                    }
                    else if (distanceInScope < minDistance)
                    {
                        minDistance = distanceInScope;
                        targetRole = aiActor;
                    }
                }
            }
        }

        return targetRole;
    }

    //通过武器使用时返回的key判断机器人身上是否产生buff
    private void CheckBuffByHit(int skillID, string key)
    {
        // Looks up the skill's buffs only when its buffTakeEffect list contains the key.
        if (IsByHitBuff(skillID, key))
        {
            InitBuffInfoData(Singleton<DataManager>.Instance.skillInfoList.GetData(skillID).buffID);
        }
    }

    private void InitBuffInfoData(string buffID)
    {
        if (!string.IsNullOrEmpty(buffID))
        {
            string[] buffIDArry = buffID.Split(new char[] { ',' });
            for (int i = 0; i < buffIDArry.Length; i++)
            {
                if (hitBufDict.ContainsKey(buffIDArry[i]))
                {
                }
            }
        }
    }

    private void RemoveHitBuffData()
    {
        // Ends the hit-buff state and sets its timer back to 0.
        hitBuffTime = 0;
        isInHitBuffState = false;
    }

    private bool IsByHitBuff(int skillID, string key)
    {
        // buffTakeEffect is a comma-separated list of keys; "1,3" with key "1" returns true. An
        // empty list always returns false.
        if (!string.IsNullOrEmpty(Singleton<DataManager>.Instance.skillInfoList.GetData(skillID).buffTakeEffect))
        {
            string[] keyArry = Singleton<DataManager>.Instance.skillInfoList.GetData(skillID).buffTakeEffect.Split(new char[] { ',' });
            if (keyArry.Contains(key))
            {
                return true;
            }
        }

        return false;
    }

    #region 开火相关

    private void OnOpenFire()//动画武器开火回调
    {
        //发射子弹
        actor.OpenMuzzleEffect(roleData.skillID);
        // For the movement actions from FORWARD to BACKWARD, the offset from FORWARD is passed so
        // that ShootBullet knows the move direction; all other actions give 0.
        int actionMask = 0;
        if (actor.curAction >= EnumRoleAction.FORWARD && actor.curAction <= EnumRoleAction.BACKWARD)
        {
            actionMask = (int)actor.curAction - (int)(EnumRoleAction.FORWARD);//冲锋枪移动方向
        }
        // Ammo is used only when ShootBullet reports that a bullet was fired.
        if (Singleton<SkillManager>.Instance.ShootBullet(actor.muzzle, bulletDir, this, actionMask))//如果本机开火成功
        {
            weaponDataDict[currentUseWeaponID].Shoot();
        }
    }

    private void OnOpenFireOver()//开火结束
    {      
        // Sets isCheckPoison so that the first idle frame after an attack decides again whether to
        // move toward the ring.
        isCheckPoison = true;
        InitIdel();
    }

    //准备射击//本机
    private void ReadyOpenFireLoc(Vector3 dir, SkillInfoData skillInfo, float distance, Vector3 targetPos)
    {
        // scopePosition also serves as the blast centre for GrenadeHurtLogic.
        roleData.scopePosition = targetPos;
        agent.isStopped = true;
        bulletDir = CurrentBulletDir(dir, distance);
        roleData.skillID = skillInfo.id;
        // Turns agentObj, and Move then copies that rotation onto the model.
        agentObj.transform.rotation = Quaternion.LookRotation(bulletDir);
        action = EnumAIAction.Attack;
        actor.SetAction(skillInfo.action);
        actor.ShowCurWeaponModel(skillInfo.itemId, roleData.sex, false);
        // Starts the 1 second wait before FindRole may attack again.
        attackCDTime = 0f;
    }

    //准备射击//其他在服务器上的
    public void ReadyOpenFireRPC(Vector3 dir, string useWeaponID, float distance, Vector3 targetPos)
    {
        // Sets the weapon that OnOpenFire will draw ammo from on this client.
        currentUseWeaponID = useWeaponID;
        SkillInfoData skillInfo = weaponDataDict[useWeaponID].skillInfo;

        bulletDir = CurrentBulletDir(dir, distance);
        roleData.skillID = skillInfo.id;
        // Remote bots never run Move, so the model is turned directly here.
        actor.myTransform.rotation = Quaternion.LookRotation(bulletDir);
        action = EnumAIAction.Attack;
        actor.SetAction(skillInfo.action);
        actor.ShowCurWeaponModel(skillInfo.itemId, roleData.sex, false);
    }

    private Vector3 CurrentBulletDir(Vector3 dir, float distance)
    {
        // The spread in degrees grows in a straight line with distance. With deviation_k 0.5,
        // deviation_b 2 and distance 10, deviation is 7.
        float deviation_k = robotTypeData.deviation_k;
        float deviation_b = robotTypeData.deviation_b;
        int deviation = (int)(deviation_k * distance + deviation_b);
        // Next returns a value from the lower bound up to one below the upper, so 7 gives a turn
        // of −7 to 6 degrees about the vertical axis.
        int randomFire = new System.Random().Next(-deviation, deviation);
        //需根据距离远近调节 精度
        Vector3 fireDir = Quaternion.AngleAxis(randomFire, Vector3.up) * dir;

        // A deviation of 0 leaves the direction as it was.
        return fireDir;
    }
    #endregion

    #region 滚轮逻辑
    public override void InitRollLogic(int range)
    {
        // Sets up the state that RollLogic counts down; rollRange sets how far the roll goes.
        actor.SetAction(EnumRoleAction.ROLL);
        isRoll = true;
        rollTime = 0;
        rollRange = range;
    }

    public override void RollLogic(float deltaTime)
    {
        // Each roll lasts 0.66 seconds of accumulated frame time. While it runs, Move leaves the
        // bot alone.
        if (isRoll)
        {
            rollTime += deltaTime;
            //2014-08-23 调整Roll的速度
            if (rollTime <= 0.66f)
            {
                // Moves the bot itself, with no help from the agent.
                RollMove();
            }
            else
            {
                // Back in idle, the bot searches again on its next Logic call.
                isRoll = false;
                action = EnumAIAction.Idel;
                actor.SetAction(EnumRoleAction.IDLE);
                // The agent was left behind during the roll, so it is moved back to the bot;
                // otherwise the next Move would pull the bot back to where the roll started.
                agent.transform.position = myTransform.position;//移动完毕，将navmesh重置到自身位置
                agentObj.transform.rotation = actor.myTransform.rotation;
            }
        }
    }
    #endregion

    #region Buf相关
    public override void BufferLogic(float delatTime)
    {
        // Counts the hit buff down and clears it when the time is used up.
        if (isInHitBuffState)
        {
            hitBuffTime -= delatTime;
            if (hitBuffTime <= 0)
            {
                RemoveHitBuffData();
            }
        }
    }
    #endregion

    private void RollMove()
    {
        // The vector's length is rollRange divided by the 0.66 second roll window in RollLogic. A
        // range of 4 gives about 6.06 along bulletDir.
        ac.SimpleMove(rollRange / 0.66f * bulletDir.normalized);
    }

    public void ShowNaveMeshPath()
    {
        // Draws a trail of guide markers along the navmesh path from the bot to the local player,
        // rebuilding it on every call. If no path can be computed, the old markers stay.
        Vector3 posistion = transform.position;//NPC当前位置
        UnityEngine.AI.NavMeshPath newPath = new UnityEngine.AI.NavMeshPath();
        if (agent.CalculatePath(GameMain.Instance.localPlayerActor.transform.position, newPath))//寻找路点
        {
            Vector3[] vertorPoints = newPath.corners;//路点数组
            Vector3 targetPost = vertorPoints[vertorPoints.Length - 1];//终点
            Vector3 dirPos = targetPost - posistion;//方向

            //1.销毁原本的引导轨迹.
            for (int i = 0; i < pathList.Count; i++)
            {
                // Destroys the old markers before the new ones are placed, so they never pile up
                // from frame to frame.
                Destroy(pathList[i].gameObject);
            }
            pathList.Clear();
            //2.生成新的引导轨迹.
            for (int i = 1; i < vertorPoints.Length; i++)
            {
                GameObject obj;
                Vector3 pos = vertorPoints[i - 1];//引导点
                if (i > 1)
                {
                    // The first segment starts at the bot's position and each later one at its own
                    // starting corner.
                    posistion = pos;
                }
                Vector3 point = vertorPoints[i];//下一个终点
                dirPos = Vector3.Normalize(point - pos);//方向
                // Places one marker every 2 units, not counting the start or the end. A segment 7
                // units long gets markers at 2, 4 and 6.
                for (int j = 1; j < Vector3.Distance(point, pos) / 2; j++)//引导轨迹数目
                {//生成并计算角度.
                    obj = Instantiate(GameMain.Instance.guidePath, j * 2 * dirPos + posistion, Quaternion.Euler(0, 180, 0));
                    // Each marker is turned to face along its segment, on top of the 180 degree
                    // turn it was created with.
                    float angle = Utils.GetAngle(point, pos);
                    obj.transform.Rotate(new Vector3(0, angle, 0));
                    // Raises each marker 0.2 units above the path.
                    obj.transform.Translate(new Vector3(0, 0.2f, 0), Space.World);
                    pathList.Add(obj);
                }
            }
        }
    }

    public void ClearNaveMeshPath()
    {
        // Removes every guide marker and empties the list, for when the guide no longer needs the
        // path.
        for (int i = 0; i < pathList.Count; i++)
        {
            Destroy(pathList[i].gameObject);
        }
        pathList.Clear();
    }
}
