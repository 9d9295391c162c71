/*
 * Key strings for values saved in PlayerPrefs: login details, display toggles, sound volumes, gold
 * and goods, ad and popup timestamps, a region choice, the guide-finished flag and the consent
 * flag. The constant's value is the storage key, so changing a value moves where data is read
 * from, and data saved under the old key is no longer found.
 */
using UnityEngine;

public class PrefsKey
{
    // 上次登陆信息
    public const string LastLoginInfo = "LastLoginInfo";
    // 上次登陆账号
    public const string LastLoginAccount = "LastLoginAccount";
    // 上次登陆密码
    public const string LastLoginPassword = "LastLoginPassword";
    // 上次昵称
    public const string LastNickName = "LastNickName";

    // 是否显示最佳点
    public const string IsViewSpot = "IsViewSpot";
    // 是否显示技能最佳点
    public const string IsViewSkillSpot = "IsViewSkillSpot";
    // 是否关闭目标点
    public const string IsAttkerCheckLogic = "IsAttkerCheckLogic";
    // 是否显示阴影
    public const string IsShadow = "IsShadow";

    // Facebook绑定状态
    public const string FacebookBindState = "public const string ";

    // 背景音乐大小
    public const string sound_bg = "sound_bg";
    // 特效音大小
    public const string sound_sfx = "sound_sfx";
    

	/// <summary>
	/// Here the key string differs from the constant name (player_gold is stored as "gold"), so
	/// trace saved data by value rather than by name.
	/// </summary>
	public const string player_gold = "gold";
	public const string goodsStr = "goodsItems";
	public const string curModeItemID = "curModeItemID";
	// 读取广告时间戳
	public const string showAdTimeStamp = "showAdTimeStamp";
	// 读取结算广告时间戳
	public const string showAdTimeStampGameReslut = "showAdTimeStampGameReslut";
	// 弹处体力弹完时间戳
	public const string showADTiemStampVitGameResult = "showADTiemStampVitGameResult";
    // 弹出免费体力弹窗时间戳
    public const string showADTimestampGetVit = "showADTimestampGetVit";
	// 弹出幸运转盘时间戳
	public const string showAdTimeStampTitle = "showAdTimeStampTitle";

    // 区域选择缓存
    public const string photonRegion = "photonRegion";

    // 引导完成标志--#1091-[引导2.0] 更改引导完成后奖励系统
    public const string guide_finish = "guide_finish";
	//游戏更新用，GDPR中是否同意记录etc
	public const string gdpr = "gdpr";
}
