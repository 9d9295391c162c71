using System.Collections.Generic;

/// <summary>
/// Server addresses and switches for this build; the web root comes from op.json at boot.
/// </summary>
public static class ServerManager
{
    public static string s_web_root = string.Empty;
    public static string s_serverpost_tag = string.Empty;
    public static string s_app_name = string.Empty;
    public static string s_build_tag = "1.0.0";
    public static string ServerPlatform = "android";
    public static string s_logServerUrl { get { return s_web_root + "/log"; } }
}
