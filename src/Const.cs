/*
 * Fixed settings for the whole game, kept as compile-time constants: network timeouts and
 * heartbeat interval, map dimensions, feature switches, scene names, the design resolution, item
 * ids, resource paths for prefabs, textures and audio, and key strings for data assets and
 * analytics events. Nothing here is computed at run time; other code reads these members by type
 * name. C# const values are copied into the code that uses them when it is compiled, so changing
 * one means rebuilding that code. Several values repeat others in another form, such as the HTTP
 * timeout given both as 5000 milliseconds and as 5 seconds, so editing one means editing its twin
 * by hand.
 */
using UnityEngine;

/// <summary>
/// Holds only const and static members, so everything is reached through the type name and an
/// instance would carry no data.
/// </summary>
public class Const
{
	// 谷歌测试id
	public const bool googleTest = false;

	// Http请求超时毫秒
	public const int TimeOutMillisecond = 5000;
	// Http请求超时秒
	public const int TimeOutSecond = 5;
	// socket心跳间隔
	public const int HeartPingTime = 60;
    //地图大小
    public const int MapTitleSize = 64;
    /// <summary>
    /// Half of MapTitleSize (64 / 2 = 32), written as its own literal; if the tile size changes,
    /// this has to be changed by hand to match.
    /// </summary>
    public const int MapTitleHalfSize = 32;
    /// <summary>
    /// The tile count and its half follow the same pattern, 100 / 2 = 50, with neither derived from
    /// the other.
    /// </summary>
    public const int MapTileCount = 100;
    public const int MapTileHalfCount = 50;
    /// <summary>
    /// A separate literal, not computed from the tile size or the tile count above.
    /// </summary>
    public const int MapSize = 400;

    // Debug模式
    public const bool IsDebug = false;
	// 是否服务器计算比赛结果，如果设置为true，需要Server和Client同时修改为true
	public const bool IsClientGameResult = false;

    // 毒圈逻辑
    public const bool IsPoisonRingLogic = true;

    // 开启捡取替换
    public const bool IsOpenReplace = true;

    /// <summary>
    /// Like the other bool switches here, a const false lets the compiler treat code under if
    /// (IsSingleMode) as unreachable, so flipping it changes which branches are built in.
    /// </summary>
    public const bool IsSingleMode = false;

	// SceneName		
	public const string SceneTitle = "Title";
    /// <summary>
    /// Scene names are loaded by string. PreBoot.k_preboot_scene takes its value from ScenePreBoot,
    /// so renaming a scene in the project means updating these strings too.
    /// </summary>
    public const string SceneMap = "Map";
    public const string ScenePreBoot = "PreBoot";

	public const int AIAttackCDTime = 1; // AI攻击cd时间

    // 是否强制显示出生选择界面--Android #817定制
    public const bool IsOpenGuide = true;

	// Resolution
    public const float ScreenWidth = 1136f;
    /// <summary>
    /// Design resolution pair with a ratio of 1136 / 640 = 1.775; change both numbers together to
    /// keep that shape.
    /// </summary>
    public const float ScreenHeight = 640f;
    //#1091-[引导2.0] 更改引导完成后奖励系统
    public const string cure_item_id = "potion_hp_1";
    /// <summary>
    /// Item ids kept as plain strings; a value that differs by even one character from the id used
    /// in item data will not match it.
    /// </summary>
    public const string item_id_fist = "fist";
    public const string item_id_roll = "roll";
    // 拆分棒球折射效果和棒球棒放技能
    public const string baseballbat = "baseball";
    public const string item_die_box = "die_box";
    public const string item_id_grenade = "grenade";
	// 昵称数据库存储信息路径
	public const string nickNamePath =  "Data/NickNameData/NickNames";

	/// <summary>
	/// Static arrays rather than const, because a C# constant cannot be an array. This one holds
	/// the same paths as audio_player_run1 to run4 below, but in the order 1, 3, 2, 4, so index 1
	/// gives run3.
	/// </summary>
	public static string[] walkAudios = 
		{
		"Audio/sfx/run1",
		"Audio/sfx/run3",
		"Audio/sfx/run2",
		"Audio/sfx/run4"
		};

	/// <summary>
	/// River footsteps use the same layout: index 0 is run_river1, 1 is run_river3, 2 is run_river2
	/// and 3 is run_river4, mirroring audio_player_run_river1 to 4.
	/// </summary>
	public static string[] walkRiverAudios = 
		{
		"Audio/sfx/run_river1",
		"Audio/sfx/run_river3",
		"Audio/sfx/run_river2",
		"Audio/sfx/run_river4"
		};

	// 是否打开log
	public const bool isOpenLog = true;

	///// Prefabs Path Start

	// Player路径		
	public const string prefab_player_actor = "Prefabs/Role/PlayerRole";
    /// <summary>
    /// Female counterpart of prefab_player_actor, in the same Prefabs/Role folder.
    /// </summary>
    public const string prefab_player_women_actor = "Prefabs/Role/PlayerWomenRole";
	// 子弹路径
	public const string prefab_bullet = "Prefabs/Bullet/Bullet";
    /// <summary>
    /// Further bullet prefabs in the same folder as prefab_bullet.
    /// </summary>
    public const string prefab_single_bullet = "Prefabs/Bullet/SingleBullet";
    public const string prefab_parabola_bullet = "Prefabs/Bullet/ParabolaBullet";
	// loading
	public const string prefab_loading = "Prefabs/Loading(net)";
    /// <summary>
    /// Splash logo paths that differ only in their _cn or _en suffix.
    /// </summary>
    public const string splash_logo_cn = "Logo/Splash_cn";
    public const string splash_logo_en = "Logo/Splash_en";
    //场景资源  胸椎
    public const string prefab_xin = "Prefabs/Items/Map/CJ_zhenguan";
    // 宝箱
    public const string prefab_baoxiang = "Prefabs/Icon/Baoxiang";
	// 技能道具预制件
	public const string prefab_skill = "Prefabs/Icon/Skill";
	// 物品预制件
	public const string prefab_goods = "Prefabs/Icon/Goods";
	// 场景ItemBox预制件
	public const string prefab_item_box = "Prefabs/Map/ItemBox";
	// 辅助道具预制件
	public const string prefab_assist = "Prefabs/AssistPoint";
	// 技能范围贴图
	public const string texture_skill_range = "Skill/circle";
	// 游戏结算对话框预制件
	public const string prefab_game_result = "Prefabs/UIGameResult";
	// 技能按钮预制件
	public const string prefab_skill_button = "Prefabs/UISkillButton";
	// 攻击技能按钮预制件
	public const string prefab_skill_button_armor = "Prefabs/UISkillButtonArmor";
	// 标题界面选择界面预制件
	public const string prefab_room_item = "Prefabs/UI/Title/RoomItem";
	// 拳头子弹预制件
	public const string prefab_fist = "Prefabs/Bullet/Fist";
    // 棒球子弹预制件
    public const string prefab_baseball_bullet = "Prefabs/Bullet/BaseballBullet";
    // 霰弹枪子弹预制件
    public const string prefab_shot_gun_bullet = "Prefabs/Bullet/ShotGunBullet";
	// AI预制件
	public const string prefab_ai_actor = "Prefabs/Role/AIRole";
	// AI预制件
	public const string prefab_ai_arrow_actor = "Prefabs/Role/AIArrowRole";
	// AI女性预制件
	public const string prefab_ai_woman_actor = "Prefabs/Role/AI_Woman_Role";
	// 新手引导遮罩层预制件
	public const string prefab_guide_mask = "Prefabs/GuideMask";
	// 新手引导结束后UI层预制件
	public const string prefab_guide_inmap = "Prefabs/UIGuideInMap";

	///// Prefabs Path End
	//资源文件地址（存储当前版本等信息文件的地址）
	public const string file_hot_res_path = "Data/res_ver";
	///// Audio Path Start

	public const string audio_player_run = "Audio/sfx/player_run";
	/// <summary>
	/// Each footstep path is duplicated in walkAudios above, so a rename must touch both places.
	/// </summary>
	public const string audio_player_run1 = "Audio/sfx/run1";
	public const string audio_player_run2 = "Audio/sfx/run2";
	public const string audio_player_run3 = "Audio/sfx/run3";
	public const string audio_player_run4 = "Audio/sfx/run4";

	/// <summary>
	/// River footstep paths are duplicated in walkRiverAudios, and the same rule applies.
	/// </summary>
	public const string audio_player_run_river1 = "Audio/sfx/run_river1";
	public const string audio_player_run_river2 = "Audio/sfx/run_river2";
	public const string audio_player_run_river3 = "Audio/sfx/run_river3";
	public const string audio_player_run_river4 = "Audio/sfx/run_river4";
	/// <summary>
	/// player_run_river and player_run are single files of their own, not members of the numbered
	/// sets.
	/// </summary>
	public const string audio_player_run_river = "Audio/sfx/player_run_river";
	public const string audio_get_item = "Audio/sfx/getItem";
	public const string audio_get_gun = "Audio/sfx/getGun";
	public const string audio_eat_hp_potion = "Audio/sfx/eat_hp_potion";
	/// <summary>
	/// Background music lives under Audio/bg rather than Audio/sfx, which keeps music and effects
	/// in separate folders.
	/// </summary>
	public const string audio_bg_title = "Audio/bg/title_background";
	public const string audio_bg_win = "Audio/bg/win";
	public const string audio_bg_river = "Audio/bg/river";

	///// Audio Path End

	// 角色头像框预制体路径
	public const string prefab_headframe = "Prefabs/UI/HeadFrame/";
	// 角色头像预制体路径
	public const string prefab_headicon = "Prefabs/UI/HeadIcon/";

	// 数据Assets名
	public const string 
		assets_global_config = "GlobalConfig.asset",
		assets_robot_type = "RobotType.asset",
		assets_robot_equip = "RobotEquip.asset",
		assets_robot_loot = "RobotLoot.asset",
		assets_robot_create = "RobotCreate.asset",
		um_weapon_use = "_use",
		um_weapon_hit = "_hit",
		um_win_use_weapon = "win_use_weapon",
		um_dead_way = "dead_way",
		um_room_num = "room_player_num",
		um_time = "game_time",
		um_ai_model = "ai_model",
		um_changeName = "changeName",
		um_newPlayer = "newPlayer",
		um_oldPlayer = "oldPlayer",
		um_guide_play = "guidePlay",
		um_guide_item_pos = "guideItemPos",
		um_guide_kill_role = "guideKillRole",
		um_guide_restart_game = "guideRestartGame";

	// 新的生命周期新增的事件统计
	public const string
		um_first_open_app = "fOpenApp",
		um_first_download_server_post = "fDownloadSserverPost",
		um_first_download_server_post_sucessful = "fDownloadServerPostSucessful",
		um_first_decode_server_post_sucessful = "fDecodeServerPostSucessful",
		um_first_load_ipPost = "fLoadIpPost",
		um_first_start_gps = "fStartGps",
		um_first_join_login_ui = "fJoinLoginUI",
		um_first_register_account = "fRegisterAccount",
		um_frist_register_account_sucessful = "fRegisterAccountSucessful",
		um_first_login_way = "fLoginWay",
		um_first_login_sucessful = "fLoginSucessful",
		um_first_in_create_role_ui = "fInCreateRoleUI",
		um_first_in_create_role = "fInCreateRole",
		um_first_create_role_sucessful = "fCreateRoleSucessful";

}
