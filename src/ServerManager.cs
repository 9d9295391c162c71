using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Server addresses and switches for this build. The web root comes from op.json at boot; the force-update
/// gate, the notice and the ad settings come from the server's post for this app ({web root}/serverpost).
/// </summary>
public static class ServerManager
{
    public static string s_web_root = string.Empty;
    public static string s_serverpost_tag = string.Empty;
    public static string s_app_name = string.Empty;
    public static string s_build_tag = "1.0.0";
    public static string ServerPlatform = "android";
    public static string s_logServerUrl { get { return s_web_root + "/log"; } }

    public static int s_needForceUpdate;
    public static string s_forceUpdateUrl = string.Empty;
    public static bool showNotice;
    public static string serverNoticeTitle = string.Empty;
    public static string serverNoticeContent = string.Empty;
    public static string privacyPolicyUrl = string.Empty;
    public static string termsServiceUrl = string.Empty;
    public static string adChoicesUrl = string.Empty;

    public static bool s_adIsOpen;
    public static int s_adGameNum = 3;
    public static bool s_isShowTileAd;
    public static int s_videoADTitleS, s_videoADTitleE, s_videoADTitleTime;
    public static int s_videoADGoldGameReslutS, s_videoADGoldGameReslutE, s_videoADtimeGameResult;
    public static int s_videoADPointResult, s_videoADCountResult;
    public static int s_videoADPointVitality, s_videoADCountVitality, s_videoADtimeVitality;
    public static List<string> s_mobRewardedVideoAdUnitsList = new List<string>();
    public static List<string> s_mobInterstitialAdUnitsList = new List<string>();

    static Hashtable s_serverPost;

    /// <summary>
    /// Reads the server's post for this app; it is kept as it is when the server can't be reached.
    /// </summary>
    public static IEnumerator LoadServerPost()
    {
        WWW www = new WWW(string.Format("{0}/serverpost?app={1}&tag={2}", s_web_root, WWW.EscapeURL(s_app_name), WWW.EscapeURL(s_serverpost_tag)));
        yield return www;
        s_serverPost = EvroLio.Utils.FCJson.jsonDecode(www.text) as Hashtable;
        if (s_serverPost == null)
        {
            Debug.Log("[ServerManager] no server post: " + www.error);
            yield break;
        }
        s_needForceUpdate = (int)s_serverPost["needForceUpdate"];
        s_forceUpdateUrl = s_serverPost["forceUpdateUrl"] as string;
        showNotice = (bool)s_serverPost["showNotice"];
        serverNoticeTitle = s_serverPost["noticeTitle"] as string;
        serverNoticeContent = s_serverPost["noticeContent"] as string;
    }

    /// <summary>
    /// Takes each ad setting that the server's post names ("ad": {field: value}).
    /// </summary>
    public static void InitADInfoData()
    {
        Hashtable ad = s_serverPost == null ? null : s_serverPost["ad"] as Hashtable;
        if (ad == null)
        {
            return;
        }
        foreach (DictionaryEntry entry in ad)
        {
            FieldInfo field = typeof(ServerManager).GetField((string)entry.Key);
            field.SetValue(null, Convert.ChangeType(entry.Value, field.FieldType));
        }
    }
}
