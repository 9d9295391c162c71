/*
 * Startup sequence for the first scene. Start keeps the screen awake, resets the time scale and
 * clears leftover singletons. It then reads ChannelConfig.json (channel info, app name, Bugly id)
 * and op.json (web root) from streaming assets, each coroutine finishing before the next begins.
 * Next it may play a CG movie, and finally it loads the launcher scene. OnGUI draws a server
 * picker that overrides the web root and tag and jumps to the launcher, but only while _showMenu
 * is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EldaTec;
using UnityEngine.SceneManagement;

public class PreBoot : MonoBehaviour
{
	/// <summary>
	/// k_launcher_scene is the scene that Start and every server button load next; the preboot name
	/// comes from Const, so both places hold the same string.
	/// </summary>
	public const string k_preboot_scene = Const.ScenePreBoot;
	public const string k_boot_scene = "Boot";
	public const string k_launcher_scene = "GameLaunch";

	/// <summary>
	/// Gates the whole OnGUI menu; while it is false, OnGUI returns at once.
	/// </summary>
	bool _showMenu = false;
	GUIStyle _buttonStyle;
	GUIStyle _labelStyle;

    void Awake()
    {
        // Set in Awake so the language is chosen before Start runs and before any later scene
        // shows localized text.
        EldaTec.Localization.language = Utils.GetSystemLanguge();
    }

	/// <summary>
	/// Written as an IEnumerator, Start runs as a coroutine, which lets it wait for each config
	/// file to load before moving on.
	/// </summary>
	IEnumerator Start()
	{
		// Keeps the device from dimming, and resets the time scale to 1 in case an earlier run
		// left it paused or slowed.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1.0f;

		// 初始化前先清理单例
		ClearSingletons();

		// 设置SDK需要的渠道信息
		yield return StartCoroutine(SetChannelInfo());
        // Runs after SetChannelInfo has finished, so the Url from op.json is what ends up in
        // ServerManager.s_web_root.
        yield return StartCoroutine(ParseWebRoot());

        /* 如果有cg视频，先播放cg视频 */
        if (U8SDKInterface.Instance.SupportFeature("PlayCGVideo") &&
            (PlayerPrefs.GetString("PlayCGVideo") == string.Empty || U8SDKInterface.Instance.SupportFeature("PlayCGVideoEveryTime")))
        {
            // Plays when the channel supports the CG feature and either the flag was never saved
            // (GetString returns an empty string for a missing key) or the channel asks for the
            // movie every launch. The flag is saved before the file check, so a missing cg.mp4
            // still counts as played.
            PlayerPrefs.SetString("PlayCGVideo", "Had");
            if (Utils.IfStreamingFileExists("cg.mp4"))
                Handheld.PlayFullScreenMovie("cg.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        }

		SceneManager.LoadScene(k_launcher_scene);
	}

	/// <summary>
	/// Hands the raw ChannelConfig.json text to the SDK, then decodes it and reads only AppName and
	/// BuglyID.
	/// </summary>
	IEnumerator SetChannelInfo()
	{
		// 游戏启动时需要设置渠道信息
		string url = Utils.GetStreamingAssetUrl("ChannelConfig.json");
		using (WWW www = new WWW (url)) {
			// Polls each frame until the request finishes or reports an error. After an error the
			// loop ends and the lines below still run with whatever text the request holds.
			while (string.IsNullOrEmpty (www.error) && !www.isDone) {
				yield return null;
			}
			U8SDKInterface.Instance.SetChannelInfo (www.text);
	        // 从配置中提取服务器名称和Bugly信息
	        Hashtable channelConfig = EvroLio.Utils.FCJson.jsonDecode(www.text) as Hashtable;
	        //【内网环境】serverpost中需要显示的app名称----对应的渠道名称
	        if (channelConfig.ContainsKey("AppName"))
	            ServerManager.s_app_name = channelConfig["AppName"] as string;
	        // AppName is optional because of the ContainsKey check. BuglyID is read directly, so a
	        // missing key yields null through the Hashtable indexer and as string, which InitBugly
	        // rejects.
	        InitBugly(channelConfig["BuglyID"] as string);
		}
        yield return null;
    }

	/// <summary>
	/// Starts crash reporting only for a non-empty app id; otherwise it logs an error, and startup
	/// continues without crash reporting.
	/// </summary>
	void InitBugly(string appId)
	{
		if (string.IsNullOrEmpty (appId)) {
			Debug.LogError ("[PreBoot] Bugly AppId is empty! Init failed.");
			return;
		}
		BuglyAgent.InitWithAppId (appId);
		BuglyAgent.EnableExceptionHandler();
	}

	void OnGUI () {
		// Hidden until _showMenu is set and at least one second has passed since the scene loaded.
		if (!_showMenu || Time.timeSinceLevelLoad < 1)
			return;

		// Styles are built on the first drawn pass, because GUI.skin can only be read inside
		// OnGUI.
		if (_buttonStyle == null) {
			_buttonStyle = new GUIStyle(GUI.skin.button);
			_buttonStyle.fontSize = 24;

			_labelStyle = new GUIStyle(GUI.skin.label);
			_labelStyle.fontSize = 24;
		}

		// The sizes use integer math before becoming floats. On a 1136×640 screen, (1136 - 20) / 3
		// = 372 and 640 / 8 - 10 = 70.
		float buttonWidth = (Screen.width - 20) / 3;
		float buttonHeight = Screen.height / 8 - 10;

		// The left column starts half a button width minus 10 in from the edge and one button
		// height down, and is as tall as the screen minus two button heights.
		GUILayout.BeginArea(new Rect(buttonWidth / 2 - 10, buttonHeight, buttonWidth, Screen.height - buttonHeight * 2));
		GUILayout.BeginVertical();
		// Each server button sets the web root and serverpost tag, loads the launcher scene and
		// returns at once, which skips the rest of this pass.
		if (GUILayout.Button("内网 (220)", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			ServerManager.s_web_root = "http://192.168.1.201/conflict";
            ServerManager.s_serverpost_tag = "dev";
            SceneManager.LoadScene(k_launcher_scene);
            return;
		}
        if (GUILayout.Button("内网 (220)分支", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight)))
        {
            ServerManager.s_web_root = "http://192.168.1.201/conflict";
            ServerManager.s_serverpost_tag = "fenzhi";
            SceneManager.LoadScene(k_launcher_scene);
            return;
        }
        if (GUILayout.Button("小红", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			ServerManager.s_web_root = "http://192.168.1.201/conflict";
            ServerManager.s_serverpost_tag = "xiaohong";
            SceneManager.LoadScene(k_launcher_scene);
            return;
		}
		if (GUILayout.Button("李明", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			ServerManager.s_web_root = "http://192.168.1.201/conflict";
            ServerManager.s_serverpost_tag = "liming";
            SceneManager.LoadScene(k_launcher_scene);
            return;
		}
        if (GUILayout.Button("王强", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight)))
        {
            ServerManager.s_web_root = "http://192.168.1.201/conflict";
            ServerManager.s_serverpost_tag = "wangqiang";
            SceneManager.LoadScene(k_launcher_scene);
            return;
        }
        GUILayout.EndVertical();
		GUILayout.EndArea();
		// The right column begins one and a half button widths plus 10 from the right edge. Its
		// area is half the screen wide, but each button keeps the width buttonWidth.
		GUILayout.BeginArea(new Rect(Screen.width - buttonWidth * 1.5f - 10, buttonHeight, (Screen.width - 30) / 2, Screen.height - buttonHeight * 2));
		GUILayout.BeginVertical();
		if (GUILayout.Button("搬瓦工", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			ServerManager.s_web_root = "http://203.0.113.10/conflict";
            ServerManager.s_serverpost_tag = "bwg";
            SceneManager.LoadScene(k_launcher_scene);
            return;
		}
		if (GUILayout.Button("示例金山云", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			ServerManager.s_web_root = "http://203.0.113.10/conflict";
            ServerManager.s_serverpost_tag = "ksyun";
            SceneManager.LoadScene(k_launcher_scene);
            return;
		}
		if (GUILayout.Button("海外亚马逊", _buttonStyle, GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			ServerManager.s_web_root = "http://aws-server.example/conflict";
            ServerManager.s_serverpost_tag = "aws";
            SceneManager.LoadScene(k_launcher_scene);
            return;
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();

		GUILayout.BeginArea(new Rect(Screen.width / 4, Screen.height - buttonHeight, Screen.width - 30, buttonHeight));
		GUILayout.BeginVertical();
		if (GUILayout.Button("Clean Local Cache", _buttonStyle, GUILayout.Width(Screen.width / 2), GUILayout.Height(buttonHeight))) {
			// Deletes every saved preference, including the CG flag and the saved login, and
			// clears Unity's download cache; the scene stays where it is.
			PlayerPrefs.DeleteAll();
			Caching.ClearCache();
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Resets the SDK interface and passes each singleton type to Utils.DestroySingleton before
	/// anything is initialized again.
	/// </summary>
	void ClearSingletons()
	{
		U8SDKInterface.Instance.Reset ();

		Utils.DestroySingleton<UmengManager> ();
		Utils.DestroySingleton<U8SDKCallback> ();
		Utils.DestroySingleton<GameLauncher> ();
	}

    /// <summary>
    /// Reads op.json and takes its Url as the web root. Like SetChannelInfo, it carries on after an
    /// error with whatever text the request holds.
    /// </summary>
    IEnumerator ParseWebRoot()
    {
        string url = Utils.GetStreamingAssetUrl("op.json");
        using (WWW www = new WWW(url))
        {
            while (string.IsNullOrEmpty(www.error) && !www.isDone)
            {
                yield return null;
            }

            Hashtable ht = EvroLio.Utils.FCJson.jsonDecode(www.text) as Hashtable;
            // Overwrites any web root set earlier; a missing Url key sets it to null.
            ServerManager.s_web_root = ht["Url"] as string;
        }
    }
}
