// Stand-in for the U8SDK channel SDK (customised): channel config, feature flags and the channel's account login.
using System;
using System.Collections;
using EvroLio.Utils;
using UnityEngine;

public class U8SDKInterface
{
    public enum LoginState
    {
        loggedOut,
        loggedIn,
    }

    // UIWelcome casts -1 when the saved login has no method, and means "no last method".
    public enum LoginMethod
    {
        None = -1,
        Account_EvroLio_UI,
        Account_3rd_UI,
        Fast,
        QQ,
        WeChat,
        Facebook,
        Google,
    }

    private static U8SDKInterface _instance;
    public static U8SDKInterface Instance { get { return _instance ?? (_instance = new U8SDKInterface()); } }

    private Hashtable _channelConfig = new Hashtable();
    public int channelID;
    public string channelName = string.Empty;

    public LoginState loginState = LoginState.loggedOut;
    public Hashtable htLogin;
    public string loginSucJsonStr;
    // A login reported while nobody listened, replayed by the login screen.
    public string SavedLoginJson;
    public Action<Hashtable> OnLoginSuc;
    public Action OnLogout;

    public string Username { get { return LoginValue("username"); } }
    public string Password { get { return LoginValue("password"); } }

    public bool SupportLogin_Fast { get { return SupportFeature("SupportLogin_Fast"); } }
    public bool SupportLogin_Facebook { get { return SupportFeature("SupportLogin_Facebook"); } }
    public bool SupportLogin_Google { get { return SupportFeature("SupportLogin_Google"); } }
    public bool SupportLogin_QQ { get { return SupportFeature("SupportLogin_QQ"); } }
    public bool SupportLogin_WeChat { get { return SupportFeature("SupportLogin_WeChat"); } }
    public bool SupportLogin_Account_3rd_UI { get { return SupportFeature("SupportLogin_Account_3rd_UI"); } }
    public bool SupportLogin_Account_EvroLio_UI { get { return SupportFeature("SupportLogin_Account_EvroLio_UI"); } }
    public bool SupportSDKAutoLogin { get { return SupportFeature("SupportSDKAutoLogin"); } }

    /// <summary>
    /// Takes the raw ChannelConfig.json text; channelID and channelName come from it, every other
    /// key is a feature flag or a value for GetChannelValueByKey.
    /// </summary>
    public void SetChannelInfo(string json)
    {
        _channelConfig = FCJson.jsonDecode(json) as Hashtable ?? new Hashtable();
        int.TryParse(Convert.ToString(_channelConfig["channelID"]), out channelID);
        channelName = _channelConfig["channelName"] as string ?? string.Empty;
        Debug.Log(string.Format("[U8SDK] channel {0} {1}, {2} keys", channelID, channelName, _channelConfig.Count));
    }

    public object GetChannelValueByKey(string key)
    {
        return _channelConfig[key];
    }

    public bool SupportFeature(string key)
    {
        object value = _channelConfig[key];
        return value != null && (value.Equals(true) || value.Equals(1) || "true".Equals(value) || "1".Equals(value));
    }

    public void Reset()
    {
        _channelConfig = new Hashtable();
        channelID = 0;
        channelName = string.Empty;
        loginState = LoginState.loggedOut;
        htLogin = null;
        loginSucJsonStr = null;
        SavedLoginJson = null;
        OnLoginSuc = null;
        OnLogout = null;
    }

    /// <summary>
    /// Logs in with the given info and reports success to U8SDKCallback as JSON text. A login
    /// through the channel's own account (empty username) gets this device's account name.
    /// </summary>
    public void LoginCustom(Hashtable info)
    {
        Hashtable ht = new Hashtable(info);
        if (string.IsNullOrEmpty(ht["username"] as string))
        {
            string method = Convert.ToString(ht["loginMethod"]);
            ht["username"] = (method == "Fast" ? "#" : method.ToLowerInvariant() + "_") + SystemInfo.deviceUniqueIdentifier;
        }
        U8SDKCallback.InitCallback().OnLoginSuc(FCJson.jsonEncode(ht));
    }

    /// <summary>
    /// The SDK's own login: the first method the channel supports among its account UI, QQ and
    /// WeChat, else a guest (Fast) login.
    /// </summary>
    public void Login()
    {
        LoginMethod method = SupportLogin_Account_3rd_UI ? LoginMethod.Account_3rd_UI
            : SupportLogin_QQ ? LoginMethod.QQ
            : SupportLogin_WeChat ? LoginMethod.WeChat
            : LoginMethod.Fast;
        Hashtable ht = new Hashtable();
        ht["username"] = string.Empty;
        ht["password"] = string.Empty;
        ht["token"] = string.Empty;
        ht["channel"] = channelID;
        ht["loginMethod"] = method.ToString();
        ht["isRegister"] = 0;
        LoginCustom(ht);
    }

    /// <summary>
    /// The player logs out in the SDK's own UI; the game hears it through OnLogout.
    /// </summary>
    public void Logout()
    {
        htLogin = null;
        if (OnLogout != null) OnLogout();
    }

    private string LoginValue(string key)
    {
        return htLogin == null ? string.Empty : (htLogin[key] as string ?? string.Empty);
    }
}
