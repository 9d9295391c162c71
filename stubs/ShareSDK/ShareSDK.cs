// Stand-in for the ShareSDK Unity plugin's component: third-party sign-in answered at once for a stand-in account on this device.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    public delegate void AuthHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);

    public class ShareSDK : MonoBehaviour
    {
        public AuthHandler authHandler;

        private int _lastReqID;
        private Dictionary<PlatformType, Hashtable> _authInfo = new Dictionary<PlatformType, Hashtable>();

        /// <summary>
        /// The outcome every sign-in gets: GAME_SHARESDK_RESULT = Success (default), Fail or Cancel.
        /// </summary>
        public static ResponseState ConfiguredResult
        {
            get
            {
                ResponseState state;
                string env = Environment.GetEnvironmentVariable("GAME_SHARESDK_RESULT");
                return Enum.TryParse(env, true, out state) ? state : ResponseState.Success;
            }
        }

        /// <summary>
        /// Signs in at once and reports to authHandler. On success the account is
        /// "{platform}_{device id}" and its info is kept for GetAuthInfo.
        /// </summary>
        public void Authorize(PlatformType platform)
        {
            int reqID = ++_lastReqID;
            ResponseState state = ConfiguredResult;
            Hashtable result = null;
            if (state == ResponseState.Success)
            {
                string userID = platform.ToString().ToLowerInvariant() + "_" + SystemInfo.deviceUniqueIdentifier;
                Hashtable info = new Hashtable();
                info["userID"] = userID;
                info["nickname"] = "Player " + platform;
                info["token"] = "token_" + userID;
                _authInfo[platform] = info;
                result = new Hashtable();
                result["userID"] = info["userID"];
                result["nickname"] = info["nickname"];
            }
            else if (state == ResponseState.Fail)
            {
                result = new Hashtable();
                result["stack"] = "ShareSDK stand-in";
                result["msg"] = "authorization failed (GAME_SHARESDK_RESULT=Fail)";
            }
            Debug.Log(string.Format("[ShareSDK] Authorize {0} #{1}: {2}", platform, reqID, state));
            if (authHandler != null)
            {
                authHandler(reqID, state, platform, result);
            }
        }

        /// <summary>
        /// The kept sign-in info ("token", "userID", "nickname"), or null before a successful Authorize.
        /// </summary>
        public Hashtable GetAuthInfo(PlatformType platform)
        {
            Hashtable info;
            return _authInfo.TryGetValue(platform, out info) ? info : null;
        }
    }
}
