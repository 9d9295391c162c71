/*
 * Runs the login screen. It picks which login buttons to show from the saved login record and the
 * SDK's supported features, then builds a login Hashtable from a button or the stored record and
 * passes it to U8SDKInterface.LoginCustom or Login. When the SDK reports success through
 * OnLoginSuc, Callback_LoginU8SDK posts the record over HTTP. A good reply marks the state logged
 * in, saves the JSON in PlayerPrefs under "LastLoginInfo", opens the socket and asks for roles;
 * the roles reply either opens role creation or fills PlayerData and calls EnterGame, whose reply
 * loads the "Title" scene. Awake must run before Start, because AutoLogin reads _lastLoginMethod,
 * which ShowUIButtonsByChannel sets during Awake.
 */
using System.Collections;
using System.Collections.Generic;
using EvroLio.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;
using ProtoCode;

/// <summary>
/// UI welcome.
/// </summary>
public class UIWelcome : MonoBehaviour
{
    public UnityEngine.UI.Button switchAccountButton;
    public UnityEngine.UI.Button modifyPasswordButton;
    public UnityEngine.UI.Button FastLoginButton;
    public UnityEngine.UI.Button loginButton;
    public UnityEngine.UI.Button startButton;
    public UnityEngine.UI.Button FacebookLoginButton;
    public UnityEngine.UI.Button FacebookBindButton;
    public UnityEngine.UI.Button QQLoginButton;
    public UnityEngine.UI.Button WeChatLoginButton;
    public UnityEngine.UI.Button GoogleLoginButton;
    private float gameTime;
    public GameObject uiLogin;
    public GameObject uiRegisterAccount;
    public GameObject UISelectRole;
    public GameObject UINotice;
    private string _prefabPath = "Prefabs/Login/LogoEffect";

    /// <summary>
    /// Raw JSON of the saved login, read from PlayerPrefs in Awake and rewritten by
    /// UpdateLoginInfo; it is an empty string when nothing was saved.
    /// </summary>
    private string _lastLoginString;
    //不只是本次不需要记忆，单词执行Start/Awake过程中都不需要，只是Start完成后就是“上一次”了

    private U8SDKInterface.LoginMethod _lastLoginMethod;
    //如果需要临时“本次”登陆，则需要另外设置 _loginMethod

    private U8SDKInterface.LoginMethod _loginMethod;
    //如果需要临时登录，临时设置此变量为临时登录类型

    private Hashtable _lastLoginInfo = null;

    private bool _firstEnterGameShowSelectServer = false;

    private GameObject _logoEffectInstance;
    /// <summary>
    /// Set in Start from a non-empty "LastLoginInfo"; AutoLogin returns at once while it is false.
    /// </summary>
    private bool hadLogin = false;
    /// <summary>
    /// These two flags record which button started a ShareSDK authorization, because
    /// AuthResultHandler receives both results and can only tell them apart this way; the Google
    /// flag is tested first.
    /// </summary>
    bool isFacebookLoginButton;
    bool isGoogleLoginButton;
    /// <summary>
    /// Whatever the inspector holds is replaced in Awake by the ShareSDK component found on this
    /// same GameObject.
    /// </summary>
    public cn.sharesdk.unity3d.ShareSDK ssdk;

    public void Awake()
    {
        // On a forced update the message box is shown, the object is deactivated and Awake returns
        // before any handler is registered; pressing OK opens ServerManager.s_forceUpdateUrl and
        // quits.
        if (ServerManager.s_needForceUpdate == 1)
        {
            Singleton<UIMessageBox>.Instance.ShowMessageContentWithOK(EldaTec.Localization.Get("IDS_DES_VERSION_UPDATE"), Callback_OnForceUpdate);

            this.gameObject.SetActive(false);
            return;
        }

        ssdk = this.gameObject.GetComponent<cn.sharesdk.unity3d.ShareSDK>();
        _lastLoginString = PlayerPrefs.GetString("LastLoginInfo");
        _lastLoginInfo = FCJson.jsonDecode(_lastLoginString) as Hashtable;
        // The raw string is tested instead of the decoded table, so a missing record never reaches
        // the "username" lookup.
        if (!string.IsNullOrEmpty(_lastLoginString))
        {
            PlayerData.Instance.userAccount = _lastLoginInfo["username"] as string;
        }


        // Both methods are reset to None before ShowUIButtonsByChannel parses the saved method
        // into _lastLoginMethod.
        _lastLoginMethod = U8SDKInterface.LoginMethod.None;
        _loginMethod = U8SDKInterface.LoginMethod.None;

        ShowUIButtonsByChannel();

        // The handler is assigned before the saved login JSON is replayed through U8SDKCallback.
        // SavedLoginJson is then set to null so the same result is not replayed on a later Awake.
        U8SDKInterface.Instance.OnLoginSuc = Callback_LoginU8SDK;
        if (U8SDKInterface.Instance.SavedLoginJson != null)
        {
            var callback = GameObject.FindObjectOfType<U8SDKCallback>();
            callback.OnLoginSuc(U8SDKInterface.Instance.SavedLoginJson);
            U8SDKInterface.Instance.SavedLoginJson = null;
        }

        // ShareSDK authorization results for both Facebook and Google arrive in AuthResultHandler.
        ssdk.authHandler = AuthResultHandler;
    }

    public void Start()
    {
        ServerManager.InitADInfoData();
        AnalyticsWrapper.Instance.LogEventFirst("fJoinLoginUI");

        // Every panel starts hidden; the branches below or OnClickLoginButton open the notice or
        // the login panel later.
        uiLogin.SetActive(false);
        uiRegisterAccount.SetActive(false);
        this.UISelectRole.SetActive(false);
        this.UINotice.SetActive(false);

        // Socket replies are routed by MessageCenter per command; OnDestroy removes these four
        // observers.
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_EnterGame, CallBack_Protobuf_EnterGame);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_GetRoles, CallBack_Protobuf_GetRoles);

        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_QueryVitality, CallBack_Protobuf_QueryVitality);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_UploadData, CallBack_Protobuf_UploadData);

        string lastLoginInfo = PlayerPrefs.GetString("LastLoginInfo");
        hadLogin = !string.IsNullOrEmpty(lastLoginInfo);
        if (hadLogin)
        {
            Hashtable theHashTable = FCJson.jsonDecode(lastLoginInfo) as Hashtable;
            // The stored string is compared against enum member names, the form UpdateLoginInfo
            // and the button handlers write.
            string loginMethod = theHashTable["loginMethod"] as string;
            // AutoLogin doesn't log in a Facebook login again: its buttons stay to log in with.
            if (loginMethod != "Facebook")
            {
                ShowLoginButtons(false);
            }
            // After a Fast or own-account login, the fast login button comes back only while the
            // SDK is logged out and the "AlwaysKeepFastLogin" feature is on.
            if (loginMethod == "Fast" || loginMethod == "Account_EvroLio_UI")
            {
                bool active = U8SDKInterface.Instance.loginState == U8SDKInterface.LoginState.loggedOut &&
                              U8SDKInterface.Instance.SupportFeature("AlwaysKeepFastLogin");
                FastLoginButton.gameObject.SetActive(active);
            }
        }

        //check GDPR
        bool isGDPR = CMPGDPRUtils.Instance.checkIsGDPREnforcedCountry();
        // Without stored consent ("gdpr" still 0), the consent object is shown and nothing else
        // happens in Start, whether or not a login was saved. AutoLoginGDPR runs the same
        // notice-or-login step used below.
        if (isGDPR)
        {
            int gdpr = PlayerPrefs.GetInt("gdpr", 0);
            if (gdpr == 0)
            {
                gdprObj.SetActive(true);
                if (!hadLogin)
                {
                    return;
                }
            }
            else
            {
                gdprObj.SetActive(false);
                // A pending notice takes precedence, and auto login is skipped.
                if (ServerManager.showNotice)
                {
                    UINotice.SetActive(true);
                }
                else
                {
                    AutoLogin();
                }
            }
        }
        else
        {
            if (ServerManager.showNotice)
            {
                UINotice.SetActive(true);
            }
            else
            {
                AutoLogin();
            }
        }
    }

    /// <summary>
    /// Example: a saved "Google" record with the SDK logged out calls OnClickLoginButton. That goes
    /// to the SDK Login when 3rd-party UI, QQ or WeChat is supported, and otherwise resends
    /// _lastLoginInfo.
    /// </summary>
    public void AutoLogin()
    {
        if (!hadLogin)
            return;

        if (U8SDKInterface.Instance.loginState == U8SDKInterface.LoginState.loggedOut)
        {
            // Facebook, Account_3rd_UI and None are not listed, so those saved methods wait for a
            // button press.
            if (_lastLoginMethod == U8SDKInterface.LoginMethod.Fast ||
                _lastLoginMethod == U8SDKInterface.LoginMethod.Google ||
                _lastLoginMethod == U8SDKInterface.LoginMethod.Account_EvroLio_UI ||
                _lastLoginMethod == U8SDKInterface.LoginMethod.QQ ||
                _lastLoginMethod == U8SDKInterface.LoginMethod.WeChat)
            {
                this.OnClickLoginButton();
            }
        }
    }

    public void AutoLoginGDPR()
    {
        if (ServerManager.showNotice)
        {
            UINotice.SetActive(true);
        }
        else
        {
            AutoLogin();
        }
    }

    /// <summary>
    /// Only these four buttons are affected; QQ and WeChat keep their state.
    /// </summary>
    public void ShowLoginButtons(bool visible)
    {
        GoogleLoginButton.gameObject.SetActive(visible);
        FacebookLoginButton.gameObject.SetActive(visible);
        FastLoginButton.gameObject.SetActive(visible);
        loginButton.gameObject.SetActive(visible);
    }

    public void OnDisable()
    {
        // This clears the handler assigned in Awake. Only Awake sets it, so re-enabling the object
        // does not restore it.
        U8SDKInterface.Instance.OnLoginSuc = null;
    }

    //=====================================================================
    public void ShowUIButtonsByChannel()
    {
        // Both buttons start hidden here; SetUIByLoginState and OnLoginGameServer turn them on
        // after login.
        switchAccountButton.gameObject.SetActive(false);
        modifyPasswordButton.gameObject.SetActive(false);


        if (_lastLoginInfo != null)
        {
            string login_method_str = _lastLoginInfo["loginMethod"] as string;
            // An empty method string is cast from -1. Unless -1 matches a member, no case below
            // runs and the buttons keep their scene state. A name that is not a member makes
            // Enum.Parse throw, which ends Awake at this call.
            _lastLoginMethod =
                (U8SDKInterface.LoginMethod)
                    (string.IsNullOrEmpty(login_method_str)
                        ? -1
                        : System.Enum.Parse(typeof(U8SDKInterface.LoginMethod), login_method_str));
        }

        switch (_lastLoginMethod)
        {
            // With no saved method, each button follows the SDK's support flags. The account
            // button also needs SDK auto login to be off.
            case U8SDKInterface.LoginMethod.None:
                FastLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Fast ||
                                                     U8SDKInterface.Instance.SupportFeature("AlwaysKeepFastLogin"));
                FacebookLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Facebook);
                loginButton.gameObject.SetActive((U8SDKInterface.Instance.SupportLogin_Account_3rd_UI ||
                                                  U8SDKInterface.Instance.SupportLogin_Account_EvroLio_UI) &&
                                                 !U8SDKInterface.Instance.SupportSDKAutoLogin);
                QQLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_QQ);
                WeChatLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_WeChat);
                GoogleLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Google);
                break;
            // After these logins the Facebook button is hidden and Google is left as the scene set
            // it.
            case U8SDKInterface.LoginMethod.Fast:
            case U8SDKInterface.LoginMethod.Account_EvroLio_UI:
            case U8SDKInterface.LoginMethod.Facebook:
            case U8SDKInterface.LoginMethod.Google:
                FastLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Fast ||
                                                     U8SDKInterface.Instance.SupportFeature("AlwaysKeepFastLogin"));
                FacebookLoginButton.gameObject.SetActive(false);
                loginButton.gameObject.SetActive((U8SDKInterface.Instance.SupportLogin_Account_3rd_UI ||
                                                  U8SDKInterface.Instance.SupportLogin_Account_EvroLio_UI) &&
                                                 !U8SDKInterface.Instance.SupportSDKAutoLogin);
                QQLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_QQ);
                WeChatLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_WeChat);
                break;
            // Account_3rd_UI changes no buttons.
            case U8SDKInterface.LoginMethod.Account_3rd_UI:
                break;
            // After QQ or WeChat, only those two buttons remain visible.
            case U8SDKInterface.LoginMethod.QQ:
            case U8SDKInterface.LoginMethod.WeChat:
                FastLoginButton.gameObject.SetActive(false);
                FacebookLoginButton.gameObject.SetActive(false);
                loginButton.gameObject.SetActive(false);
                QQLoginButton.gameObject.SetActive(true);
                WeChatLoginButton.gameObject.SetActive(true);
                break;
        }
    }

    public void SetUIByLoginState()
    {
        if (U8SDKInterface.Instance.loginState == U8SDKInterface.LoginState.loggedIn)
        {
            FastLoginButton.gameObject.SetActive(false);
            FacebookLoginButton.gameObject.SetActive(false);
            GoogleLoginButton.gameObject.SetActive(false);
            QQLoginButton.gameObject.SetActive(false);
            WeChatLoginButton.gameObject.SetActive(false);
            switchAccountButton.gameObject.SetActive(true);
            // Change-password appears only with the own-account UI, and the
            // "Login-Hide-ChangePassword" feature hides it again.
            modifyPasswordButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Account_EvroLio_UI);
            if (U8SDKInterface.Instance.SupportLogin_Account_EvroLio_UI)
            {
                if (U8SDKInterface.Instance.SupportFeature("Login-Hide-ChangePassword"))
                {
                    modifyPasswordButton.gameObject.SetActive(false);
                }
            }
            loginButton.gameObject.SetActive(false);
        }
        else
        {
            FastLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Fast ||
                                                 U8SDKInterface.Instance.SupportFeature("AlwaysKeepFastLogin"));
            FacebookLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Facebook);
            QQLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_QQ);
            WeChatLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_WeChat);
            GoogleLoginButton.gameObject.SetActive(U8SDKInterface.Instance.SupportLogin_Google);

            switchAccountButton.gameObject.SetActive(false);
            modifyPasswordButton.gameObject.SetActive(false);

            // The general login button is hidden whenever QQ or WeChat login is supported.
            if (U8SDKInterface.Instance.SupportLogin_QQ || U8SDKInterface.Instance.SupportLogin_WeChat)
            {
                loginButton.gameObject.SetActive(false);
            }
            else
            {
                loginButton.gameObject.SetActive(true);
            }
        }

        // The parent grid, when there is one, is repositioned so hidden buttons leave no gaps.
        UIGrid grid = loginButton.gameObject.transform.parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.Reposition();
        }
    }
    public void OnClickFastLogin()
    {
        // The buttons stay hidden while the request is out; this method does not bring them back.
        FastLoginButton.gameObject.SetActive(false);
        loginButton.gameObject.SetActive(false);
        FacebookLoginButton.gameObject.SetActive(false);

        // Each press makes a new identity: "#" plus a 36-character GUID, 37 characters in all.
        string udid = "#" + System.Guid.NewGuid().ToString();
        string password = GetUDPassword(udid);

        Hashtable htLogin = new Hashtable();
        htLogin["username"] = udid;
        htLogin["password"] = password;
        htLogin["channel"] = U8SDKInterface.Instance.channelID;
        htLogin["loginMethod"] = "Fast";
        htLogin["token"] = string.Empty;
        htLogin["isRegister"] = 0;

        // The account name is stored before any server reply. _loginMethod = Fast makes
        // Callback_Login report way 1.
        PlayerData.Instance.userAccount = udid;
        _loginMethod = U8SDKInterface.LoginMethod.Fast;
        Dictionary<string, object> udParams = new Dictionary<string, object>();
        // Way 1 marks the fast path; OnClickLoginButton reports way 2.
        udParams.Add("way", 1);
        AnalyticsWrapper.Instance.LogEventFirst("fLoginWay", udParams);

        U8SDKInterface.Instance.LoginCustom(htLogin);
    }

    public static string GetUDPassword(string udid)
    {
        // The result depends only on 16 fresh random bytes (24 Base64 characters before hashing),
        // not on udid, so two calls with the same udid return different passwords.
        byte[] secret = new byte[16];
        System.Security.Cryptography.RandomNumberGenerator.Create().GetBytes(secret);
        return Utils.Md5Encryt(System.Convert.ToBase64String(secret));
    }

    private void OnClickStartButton()
    {
        EnterGame();   //Enter game directly
    }

    /// <summary>
    /// 点击 注册按钮
    /// </summary>
    public void OnClickRegisterButton()
    {
    }

    /// <summary>
    /// 点击 登陆按钮
    /// </summary>
    public void OnClickLoginButton()
    {
        //1.如果已经登陆，用上次登陆的账号，登陆游戏服务器
        if (U8SDKInterface.Instance.loginState == U8SDKInterface.LoginState.loggedIn)
        {
            // EnterGame uses PlayerData.role_mine, so this branch relies on a roles reply having
            // filled it.
            EnterGame();
        }
        //2.如果SDK不支持InjoyUI登录，调用SDK的登陆接口
        else if (U8SDKInterface.Instance.SupportLogin_Account_3rd_UI ||
                 U8SDKInterface.Instance.SupportLogin_WeChat ||
                 U8SDKInterface.Instance.SupportLogin_QQ)
        {
            U8SDKInterface.Instance.Login();
        }
        //3.使用上次登陆的账号信息，直接向服务器验证登陆
        else if (_lastLoginInfo != null)
        {
            // isRegister is reset to 0 before the stored record is resent. _loginMethod is set so
            // Callback_Login reports way 2.
            _lastLoginInfo["isRegister"] = 0;
            _loginMethod = U8SDKInterface.LoginMethod.Account_EvroLio_UI;//默认使用自己的账号系统

            Dictionary<string, object> udParams = new Dictionary<string, object>();
            udParams.Add("way", 2);
            AnalyticsWrapper.Instance.LogEventFirst("fLoginWay", udParams);

            U8SDKInterface.Instance.LoginCustom(_lastLoginInfo);
        }
        //4.SDK不支持InJoyUI登录，显示登录UI让玩家登录
        else
        {
            // Reached only when nothing is logged in, none of the SDK login UIs are supported and
            // no record is stored.
            uiLogin.SetActive(true);
        }
    }

    /// <summary>
    /// 点击FB登陆
    /// </summary>
    public void OnClickFacebookLoginButton()
    {
        // Both flags are set before Authorize because the outcome arrives later in
        // AuthResultHandler; the Fail and Cancel branches show the hidden buttons again.
        isFacebookLoginButton = true;
        isGoogleLoginButton = false;

        ssdk.Authorize(cn.sharesdk.unity3d.PlatformType.Facebook);

        FastLoginButton.gameObject.SetActive(false);
        loginButton.gameObject.SetActive(false);
        FacebookLoginButton.gameObject.SetActive(false);
        GoogleLoginButton.gameObject.SetActive(false);
    }

    public void OnClickGoogleLoginButton()
    {
        // Only the Google flag is set; AuthResultHandler checks it before the Facebook flag, so a
        // leftover Facebook flag has no effect.
        isGoogleLoginButton = true;

        ssdk.Authorize(cn.sharesdk.unity3d.PlatformType.GooglePlus);

        FastLoginButton.gameObject.SetActive (false);
        loginButton.gameObject.SetActive (false);
        FacebookLoginButton.gameObject.SetActive (false);
        GoogleLoginButton.gameObject.SetActive (false);
    }

    public void AuthResultHandler(int reqID, cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, Hashtable result)
    {
        // A success with a null or empty result sends nothing and leaves the login buttons hidden.
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("authorize success !");
            print("result" + result);
            if (result != null && result.Count > 0)
            {
                if (isGoogleLoginButton)
                {
                    // The token comes from ShareSDK's stored auth info for GooglePlus; channel is
                    // the literal "1", not channelID.
                    Hashtable htLogin = new Hashtable();
                    htLogin["username"] = string.Empty;
                    htLogin["password"] = string.Empty;
                    htLogin["loginMethod"] = "Google";
                    htLogin["channel"] = "1";
                    htLogin["token"] = ssdk.GetAuthInfo(cn.sharesdk.unity3d.PlatformType.GooglePlus)["token"];
                    htLogin["isRegister"] = 0;

                    U8SDKInterface.Instance.LoginCustom(htLogin);
                }
                else if (isFacebookLoginButton)
                {
                    // Unlike the Google record, this one carries no "channel" or "isRegister" key.
                    Hashtable htLogin = new Hashtable();
                    htLogin["username"] = string.Empty;
                    htLogin["password"] = string.Empty;
                    htLogin["loginMethod"] = "Facebook";
                    htLogin["token"] = ssdk.GetAuthInfo(cn.sharesdk.unity3d.PlatformType.Facebook)["token"];

                    U8SDKInterface.Instance.LoginCustom(htLogin);
                }
            }
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            // Fail and Cancel show the same four buttons again; QQ and WeChat are not touched.
            print("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
            FastLoginButton.gameObject.SetActive(true);
            loginButton.gameObject.SetActive(true);
            FacebookLoginButton.gameObject.SetActive(true);
            GoogleLoginButton.gameObject.SetActive(true);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
            FastLoginButton.gameObject.SetActive(true);
            loginButton.gameObject.SetActive(true);
            FacebookLoginButton.gameObject.SetActive(true);
            GoogleLoginButton.gameObject.SetActive(true);
        }
    }

    public void OnClickQQButton()
    {
        // No credentials or token are filled in. _loginMethod is not changed, so the way reported
        // on success depends on its earlier value.
        Hashtable htLogin = new Hashtable();
        htLogin["username"] = string.Empty;
        htLogin["password"] = string.Empty;
        htLogin["channel"] = U8SDKInterface.Instance.channelID;
        htLogin["loginMethod"] = "QQ";
        htLogin["token"] = string.Empty;

        U8SDKInterface.Instance.LoginCustom(htLogin);
    }

    public void OnClickWeChatButton()
    {
        Hashtable htLogin = new Hashtable();
        htLogin["username"] = string.Empty;
        htLogin["password"] = string.Empty;
        htLogin["channel"] = U8SDKInterface.Instance.channelID;
        htLogin["loginMethod"] = "WeChat";
        htLogin["token"] = string.Empty;

        U8SDKInterface.Instance.LoginCustom(htLogin);
    }

    public void Callback_LoginU8SDK(Hashtable htLogin)
    {
        // A null table is ignored. Otherwise the table is kept in PlayerData.htLogin and
        // JSON-encoded into C2SLogin; the loading message is stopped in Callback_Login.
        if (htLogin != null)
        {
            PlayerData.Instance.htLogin = htLogin;
            C2SLogin c2sLogin = new C2SLogin();
            c2sLogin.LoginInfo = FCJson.jsonEncode(htLogin);

            Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
            HttpManager.Instance.SendMessage(ProtocolCommand.protobuf_Login, c2sLogin, Callback_Login, false);
        }
    }

    private void CallBack_Protobuf_QueryVitality(byte[] _msgData)
    {
        // The request is sent by EnterGame together with the enter-game message; this only copies
        // the reply into PlayerData.
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        ProtoCode.S2CQueryVitality responseMessage = SocketManager.ProtoBuf_Deserialize<ProtoCode.S2CQueryVitality>(_msgData);
        PlayerData.Instance.maxCanBuyCount = responseMessage.maxCanBuyCount;
        PlayerData.Instance.hasBuyCount = responseMessage.hasBuyCount;
        PlayerData.Instance.nextCostSc = responseMessage.nextCostSc;
        PlayerData.Instance.nextGotVit = responseMessage.nextGotVit;
        PlayerData.Instance.vitRecoveryTime = responseMessage.vitRecoveryTime;
        PlayerData.Instance.vitRecoveryPoint = responseMessage.vitRecoveryPoint;
        PlayerData.Instance.vitMaxValue = responseMessage.vitMaxValue;
        PlayerData.Instance.gameConsumeVit = responseMessage.gameConsumeVit;
        PlayerData.Instance.canSeeAdCount = responseMessage.adSeeCount;
        PlayerData.Instance.vitality = responseMessage.vitality;
        PlayerData.Instance.vitRemainTime = responseMessage.remVitRocTime;
    }
    private void Callback_Login(HttpCommand.NetResponse msg)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();

        if (msg.Succeeded)
        {
            S2CLogin login_msg = SocketManager.ProtoBuf_Deserialize<S2CLogin>(msg.msgData);
            // A positive errCode shows the error and returns before the state becomes loggedIn, so
            // nothing is saved.
            if (login_msg.errCode > 0)
            {
                Singleton<UIMessageBox>.Instance.ShowErrorMessage(login_msg.errCode, null);
                return;
            }

            PlayerData.Instance.uid = login_msg.accountId;
            U8SDKInterface.Instance.loginState = U8SDKInterface.LoginState.loggedIn;
            // The SDK's loginSucJsonStr is saved, not the table that was sent; it becomes the next
            // "LastLoginInfo" read by Awake and Start.
            PlayerPrefs.SetString("LastLoginInfo", U8SDKInterface.Instance.loginSucJsonStr);

            //统计登录时间
            Umeng.GA.ProfileSignIn(PlayerData.Instance.uid.ToString(), U8SDKInterface.Instance.channelName);

            Dictionary<string, object> udParams = new Dictionary<string, object>();
            udParams.Add("way", _loginMethod == U8SDKInterface.LoginMethod.Fast ? 1 : 2);
            AnalyticsWrapper.Instance.LogEventFirst("fLoginSucessful", udParams);

            // The socket connects before GetRoleInfo, which sends on it; the roles reply arrives
            // in CallBack_Protobuf_GetRoles.
            SocketManager.Instance.Connect();
            GetRoleInfo();
        }
        else
        {
            // An HTTP failure shows a message; OK reloads the "PreBoot" scene.
            Singleton<UIMessageBox>.Instance.ShowMessageContentWithOK(EldaTec.Localization.Get("IDS_DES_LOGIN_FAIL"), ClickButtonCallback);
        }
    }

    private void GetRoleInfo()
    {
        // The loading message is stopped by CallBack_Protobuf_GetRoles.
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SGetRoles requestMessage = new C2SGetRoles();
        requestMessage.accountId = PlayerData.Instance.uid;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_GetRoles, requestMessage);
    }

    private void ClickButtonCallback(ID_BUTTON buttonID)
    {
        if (buttonID == ID_BUTTON.ID_OK)
        {
            SceneManager.LoadScene("PreBoot");
        }
    }

    public void OnLoginGameServer()
    {

        // Marks the SDK logged in and switches to the post-login buttons; the saved record is
        // rewritten only when the own-account UI is supported.
        U8SDKInterface.Instance.loginState = U8SDKInterface.LoginState.loggedIn;
        if (U8SDKInterface.Instance.SupportLogin_Account_EvroLio_UI)
        {
            PlayerPrefs.SetString("LastLoginInfo", U8SDKInterface.Instance.loginSucJsonStr);
            modifyPasswordButton.gameObject.SetActive(true);
            if (U8SDKInterface.Instance.SupportFeature("Login-Hide-ChangePassword"))
            {
                modifyPasswordButton.gameObject.SetActive(false);
            }
        }

        switchAccountButton.gameObject.SetActive(true);
        FastLoginButton.gameObject.SetActive(false);
        loginButton.gameObject.SetActive(false);
        QQLoginButton.gameObject.SetActive(false);
        WeChatLoginButton.gameObject.SetActive(false);
        FacebookLoginButton.gameObject.SetActive(false);
    }

    private void UploadData(int gold)
    {
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        // The owned goods come from PlayerPrefs "goodsItems", defaulting to "normal_man". More
        // than one decoded entry selects shop 2 and "normal_woman", with useType 1 only when
        // "curModeItemID" is "normal_woman"; otherwise shop 0, "normal_man" and useType 1 are
        // sent.
        string goodsID = PlayerPrefs.GetString("goodsItems", "normal_man");
        List<string> list = PlayerData.Instance.EncodeGoodsListData(goodsID);
        string curUseItem = PlayerPrefs.GetString("curModeItemID", "normal_man");

        C2SUploadData upData = new C2SUploadData();
        upData.roleId = PlayerData.Instance.role_mine.roleID;
        upData.gold = gold;
        if (list.Count > 1)
        {
            upData.shopID = 2;
            upData.itemID = "normal_woman";
            upData.useType = (curUseItem == "normal_woman") ? 1 : 0;
        }
        else
        {
            upData.shopID = 0;
            upData.itemID = "normal_man";
            upData.useType = 1;
        }

        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_UploadData, upData);
    }
    public void EnterGame()//进入游戏
    {
        // Two socket messages go out; each reply handler stops the loading message.
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SEnterGame enterGame = new C2SEnterGame();
        enterGame.roleId = PlayerData.Instance.role_mine.roleID;
        // The server ID is the PlayerData.photonRegion value cast to int.
        enterGame.serverID = (int)PlayerData.Instance.photonRegion;

        C2SQueryVitality requestMessage = new C2SQueryVitality();
        // Only the enter-game message carries the build tag; the vitality request is sent empty.
        enterGame.version = ServerManager.s_build_tag;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_EnterGame, enterGame);
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_QueryVitality, requestMessage);
    }
    private void CallBack_Protobuf_EnterGame(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();

        // The item dictionary is rebuilt from the reply; when an itemID repeats, the first entry
        // is kept.
        PlayerData.Instance.itemDict.Clear();
        S2CEnterGame enterGameResponse = SocketManager.ProtoBuf_Deserialize<S2CEnterGame>(_msgData);
        PlayerData.Instance.photonAppId = enterGameResponse.photonStr;
        foreach (ItemInfo info in enterGameResponse.item)
        {
            if (!PlayerData.Instance.itemDict.ContainsKey(info.itemID))
            {
                PlayerData.Instance.itemDict.Add(info.itemID, info);
            }
        }

        //Photon Part, Photon Login
        PhotonManager.instance.Connect();

        // Photon connects before the "Title" scene loads.
        SceneManager.LoadScene("Title");
    }
    private void CallBack_Protobuf_GetRoles(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        S2CGetRoles roles_msg = SocketManager.ProtoBuf_Deserialize<S2CGetRoles>(_msgData);

        // With zero roles, the role selection panel opens and vitality starts at vitMaxValue.
        // Otherwise the first role is used.
        if (roles_msg.roleInfo.Count == 0)
        {
            UISelectRole.SetActive(true);
            PlayerData.Instance.vitality = PlayerData.Instance.vitMaxValue;
        }
        else
        {
            PlayerData.Instance.role_mine = roles_msg.roleInfo[0];
            PlayerData.Instance.vitality = PlayerData.Instance.role_mine.vatality;
            PlayerData.Instance.nickName = PlayerData.Instance.role_mine.nickName;
            // Diamonds are reset to 0 on every entry with an existing role.
            PlayerData.Instance.diamonds = 0;

            // Gold saved locally is uploaded once, only while PlayerData.gold is 0. The key is
            // then deleted so it is never sent twice; UploadData goes out before EnterGame on the
            // same socket.
            if (PlayerData.Instance.gold == 0 && PlayerPrefs.HasKey("gold"))
            {
                int goldvalue = PlayerPrefs.GetInt("gold", 0);
                UploadData(goldvalue);
                PlayerPrefs.DeleteKey("gold");
            }

            EnterGame();
        }
    }

    private void CallBack_Protobuf_UploadData(byte[] _msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
    }

    public void UpdateLoginInfo(string newusername, string newpassword, U8SDKInterface.LoginMethod newLoginMethod)
    {
        // A new table gets token, subChannel and channel only when there is none. subChannel is
        // empty when the SDK has no htLogin or it lacks that key.
        if (_lastLoginInfo == null)
        {
            _lastLoginInfo = new Hashtable();
            _lastLoginInfo["token"] = string.Empty;
            _lastLoginInfo["subChannel"] = U8SDKInterface.Instance.htLogin == null ? string.Empty :
                (U8SDKInterface.Instance.htLogin.ContainsKey("subChannel") ? U8SDKInterface.Instance.htLogin["subChannel"] as string : string.Empty);
            _lastLoginInfo["channel"] = U8SDKInterface.Instance.channelID;

        }
        // These four keys are overwritten on every call, and the result is saved at once. The
        // record is serialized with MiniJSON, while Awake decodes it with FCJson.
        _lastLoginInfo["username"] = newusername;
        _lastLoginInfo["password"] = newpassword;
        _lastLoginInfo["loginMethod"] = newLoginMethod.ToString();
        _lastLoginInfo["isRegister"] = 0;
        _lastLoginString = EldaTec_MiniJSON.Json.Serialize(_lastLoginInfo);
        PlayerPrefs.SetString("LastLoginInfo", _lastLoginString);
    }

    void Callback_OnForceUpdate(ID_BUTTON button)
    {
        Application.OpenURL(ServerManager.s_forceUpdateUrl);
        Application.Quit();
    }

    public void OnDestroy()
    {
        U8SDKInterface.Instance.OnLoginSuc = null;
        // The observers are removed only while the MessageCenter singleton still exists.
        if (Singleton<MessageCenter>.Instance != null)
        {
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_EnterGame, CallBack_Protobuf_EnterGame);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_GetRoles, CallBack_Protobuf_GetRoles);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_QueryVitality, CallBack_Protobuf_QueryVitality);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_UploadData, CallBack_Protobuf_UploadData);
        }
    }

    /// <summary>
    /// Consent panel; Start shows it while no "gdpr" value is stored in PlayerPrefs.
    /// </summary>
    public GameObject gdprObj;
}
