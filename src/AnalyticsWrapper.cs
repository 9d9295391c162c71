/*
 * Forwards game analytics calls to the Umeng SDK through one static instance of this component.
 * Awake publishes the instance. Start then initialises Umeng with a key and channel read from
 * U8SDKInterface and sends an app-open event. Once-only events are guarded by PlayerPrefs strings:
 * a stored non-empty value means the event was already sent, and because PlayerPrefs persists, the
 * guard survives restarts. OnDestroy clears the static reference only if it still points at this
 * object.
 */
using UnityEngine;
using System.Collections.Generic;
using Umeng;

public class AnalyticsWrapper : MonoBehaviour {
	private const string k_flurry_key_default_ios = "YOUR_FLURRY_IOS_KEY";
	private const string k_flurry_key_default_android = "YOUR_FLURRY_ANDROID_KEY";
	private const string k_DataEye_key_default = "YOUR_DATAEYE_APP_KEY";
	/// <summary>
	/// Backing field for Instance. It is set in Awake and cleared in OnDestroy, and stays null
	/// until some wrapper has woken.
	/// </summary>
	private static AnalyticsWrapper _instance;
	public bool isRecordLevel;
	public List<string> taskIdList = new List<string>();

	public static AnalyticsWrapper Instance { get { return _instance;}}

	void Awake()
	{
		// Each Awake overwrites the field, so with two wrappers alive the one that woke last is
		// the Instance.
		_instance = this;
	}

	void Init()
	{
		InitUmengGameAnalytics ();
	}

	void InitUmengGameAnalytics()
	{
		// The `as` cast yields null if the channel value is missing or is not a string, and that
		// null is passed on to Umeng.
		string umengKey = U8SDKInterface.Instance.GetChannelValueByKey("UmengKey") as string;
		string channelId = U8SDKInterface.Instance.channelName;
		// Umeng is started before the first event below is logged.
		Umeng.Analytics.StartWithAppKeyAndChannelId(umengKey, channelId);

		// Keyed by the bare event name, so the app-open event is sent once per device, not once
		// per user.
		LogEventFirst("fOpenApp");
	}

	// Use this for initialization
	void Start () {
		Init ();
	}

	#region method
	public void LogEventOnce(string eventName){
		// The key joins the event name and the player uid, e.g. event "A" with uid 7 gives "A_7",
		// so each user on the device sends it once. A missing key reads back as an empty string.
		if (PlayerPrefs.GetString (eventName + "_" + PlayerData.Instance.uid) == string.Empty) {
			// The flag is written before the event is sent, and the stored value is the key
			// itself, which is never empty.
			PlayerPrefs.SetString (eventName + "_" + PlayerData.Instance.uid, eventName + "_" + PlayerData.Instance.uid);
			Instance.LogEvent (eventName);
		}
	}

	public void LogEventFirst (string eventName, Dictionary<string, object> dictParam)
	{
		// Keyed by the event name alone, with the same key as the single-argument overload, so
		// whichever overload runs first blocks the other.
		if(PlayerPrefs.GetString(eventName) == string.Empty)
		{
			// The flag is saved before the values are converted, so an exception in the loop below
			// leaves the event marked as sent without it being sent.
			PlayerPrefs.SetString(eventName, eventName);
			Dictionary<string, string> dParams = new Dictionary<string, string> ();
			foreach (KeyValuePair<string, object> keyvalue in dictParam) {
				// Umeng takes string values, so each object is turned into a string. A null value
				// throws here.
				dParams.Add (keyvalue.Key, keyvalue.Value.ToString ());
			}
			Umeng.Analytics.Event (eventName, dParams);
		}

	}
	
	public void LogEventFirst (string eventName)
	{
		if(PlayerPrefs.GetString(eventName) == string.Empty)
		{
			PlayerPrefs.SetString(eventName, eventName);
			LogEvent (eventName);
		}

	}
	#region 虚拟币
	//玩家虚拟币收入情况
	public void SetCoinNum(long coinNum, string coinType)
	{
	}
    //玩家虚拟币收入情况
    public void GainCoinNum(string reason, string coinType, long gain, long left)
    {
    }

    /// <summary>
    /// Records a payment: the cash spent, its source and the coin received.
    /// </summary>
    public void GainCoinNum(double cash, Umeng.GA.PaySource source, double coin)
    {
        Umeng.GA.Pay(cash, source, coin);
    }

    //损失虚拟币时触发
    public void LoseGainCoinNum(string reason, string coinType, long lost, long left)
    {
	}

    #endregion

    #region 购买
    //道具购买统计线索
    public void BuyItem(string itemId, string itemType, int itemCnt, double price, int vituralCurrency, string currencyType, string consumePoint)
    {
        // Only the item id, count and price reach Umeng.
        Umeng.GA.Buy(itemId, itemCnt, price);


    }

    public void BuyItem(double cash, Umeng.GA.PaySource source, string item, int amount, double price)
    {
        Umeng.GA.Pay(cash, source, item, amount, price);
    }

    #endregion

    #region 获得道具
    //道具获得统计线索
    public void GetItem(string itemId, string itemType, int itemCnt, string reason)
    {
		
	}

    public void UseItem(string item, int amount, double price)
    {
        Umeng.GA.Use(item, amount, price);
    }

    public void GetItem(bool isCoin, double coin, string item, int amount, double price, Umeng.GA.BonusSource source)
    {
        // isCoin picks the coin bonus or the item bonus; the arguments for the other kind are not
        // sent.
        if (isCoin)
        {
            Umeng.GA.Bonus(coin, source);
        }
        else
        {
            Umeng.GA.Bonus(item, amount, price, source);
        }
    }

    #endregion


    //玩家信息注册 
    public void SetPlayerAccountInfo(short serverID, int accountID, string serverName)
	{

		
	}

	//玩家账号级别等级注册
	public void SetPlayerLevel(int level)
	{
       
        Umeng.GA.SetUserLevel(level);
	}



	//玩家关卡开始
	public void BeginLevel(string levelData)
	{
        Umeng.GA.StartLevel(levelData);
     }

	//玩家关卡完成
	public void FinishLevel(string levelData)
	{
        Umeng.GA.FinishLevel(levelData);
    }

	//玩家任务失败统计
	public void FailLevel(string levelData)
	{
        Umeng.GA.FailLevel(levelData);
	}

    //开始完成一个任务
    public void BeginTaskData(string taskID, string type)
    {
		
	}


	//成功完成任务
	public void FinshTaskData(string taskID)
	{
		
	}

	//未完成任务统计(失败)
	public void SetTaskFail()
	{
	}

	public void CustomEvent(string eventName, Dictionary<string,object> dictParam)
	{
		
		}

	//事件
	//eventName 事件名称,必须保证事件名不为null或空串，长度不得超过256个byte
	public void LogEvent(string eventName, bool isFirstTime = false)
	{
        Umeng.Analytics.Event(eventName);
    }

	//统计带参数的事件。用户可自定义key-value，key不超过128个字节，String类型的value不得超过256个字节。
	//重复上传导致超出任意key或value限制，所有参数将被端上丢弃。
	public void LogEvent(string eventName, Dictionary<string, object> dictParam)
	{
        // Parameters are converted to strings for Umeng. A null value throws before the event is
        // sent.
        Dictionary<string, string> dParams = new Dictionary<string, string> ();
        foreach (KeyValuePair<string, object> item in dictParam)
        {
            dParams.Add(item.Key, item.Value.ToString());
        } 
        Umeng.Analytics.Event(eventName, dParams);
        List<object> ObjectParam = new List<object>();
        foreach (object value in dictParam.Values)
        {
            ObjectParam.Add(value);
		}
		
	}

	//页面事件
	/// <summary>
	/// Page begin.
	/// </summary>
	/// <param name="pageName">Page name.</param>
	public void OpenPage(string pageName)
	{

        // Pairs with ClosePage through the same page name.
        Umeng.Analytics.PageBegin(pageName);
    }

	/// <summary>
	/// Page end.
	/// </summary>
	/// <param name="pageName">Page name.</param>
	public void ClosePage(string pageName)
	{

        Umeng.Analytics.PageEnd(pageName);
	}

	//账号
	#region 

	//玩家用户信息

	public void SetUserID(string account)
	{
	}
	/// <summary>
	/// 设置玩家游戏区服id
	/// </summary>
	/// <param name="serverId">服务器ID号</param>
	public void SetServer(int serverId)
	{
		
		}
	//玩家角色级别
	/// <summary>
	/// 设置等级
	/// </summary>
	/// <param name="level">等级</param>
	public void SetLevel(int level)
	{
        
		}
	#endregion


	#endregion
	
	#region Analytics functions

	//移动统计线索开始接口
	public void StartAnalytics()
	{
	}

	#endregion

	#region Startup code
	//启动第三方统计分析服务
	void StartFlurry()
	{
	}
	
	#endregion

	
	#region 任务

	public void CompleteMission (string missionId)
	{
		
	}

	public void BeginQuest(string missionId)
	{
		
	}

	#endregion
	#region DataEye后台数据投放

	/// <summary>
	/// 数据投放应用程序终止
	/// </summary>
	public void DataEyeSaveWhenApplicationQuit() {
			}

	#endregion

	public void UmengProfileSignOff()
	{
        Umeng.GA.ProfileSignOff();
    }

    void OnDestroy()
    {
		// Leaves Instance null, so callers that run after destruction must check it; a wrapper
		// that has replaced this one stays the Instance.
		if (_instance == this)
		{
			_instance = null;
		}
	}
}
