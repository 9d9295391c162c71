// Stand-in for the Umeng analytics Unity SDK: prints each call to the log.
using System.Collections.Generic;
using System.Linq;

namespace Umeng
{
    /// <summary>
    /// Nothing is started or kept here, whereas Umeng's SDK opens a session with the key and
    /// channel; every call logs whether or not Start ran.
    /// </summary>
    public static class Analytics
    {
        internal static void Log(string what)
        {
            UnityEngine.Debug.Log("[Umeng] " + what);
        }

        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Log("Start appKey=" + appKey + " channel=" + channelId);
        }

        public static void Event(string eventId)
        {
            Log("Event " + eventId);
        }

        public static void Event(string eventId, Dictionary<string, string> attributes)
        {
            Log("Event " + eventId + " {" + string.Join(", ", attributes.Select(kv => kv.Key + "=" + kv.Value)) + "}");
        }

        public static void PageBegin(string pageName)
        {
            Log("PageBegin " + pageName);
        }

        public static void PageEnd(string pageName)
        {
            Log("PageEnd " + pageName);
        }

        public static void onPause()
        {
            Log("onPause");
        }

        public static void onResume()
        {
            Log("onResume");
        }

        public static void onKillProcess()
        {
            Log("onKillProcess");
        }
    }
}
