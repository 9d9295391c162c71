// Stand-in for the Bugly crash-reporting Unity SDK: logs what it is asked to do.
using UnityEngine;

public static class BuglyAgent
{
    public static void InitWithAppId(string appId)
    {
        Debug.Log("[Bugly] InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("[Bugly] EnableExceptionHandler");
    }
}
