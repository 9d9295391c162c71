/*
 * Persistent launcher object that survives scene loads. It registers the channel SDK callbacks in
 * Awake, caps the frame rate at 30 in Start, and closes the socket when destroyed. On an SDK
 * logout it marks the state as logged out, deletes the saved login info, signs off the analytics
 * profile and loads the Login scene.
 */
using UnityEngine;
using Umeng;
using UnityEngine.SceneManagement;

public class GameLauncher : MonoBehaviour {
    void Awake() {
        DontDestroyOnLoad(this.gameObject);
        
        InitChannelSDK();
    }
    
    void Start()
    {
        Application.targetFrameRate = 30;
    }

    void Update () {
	    
	}

    public void OnDestroy()
    {
        // 关闭socket连接
        SocketManager.Instance.Close();
    }

    void InitChannelSDK()
    {
        U8SDKCallback.InitCallback();
        U8SDKInterface.Instance.OnLogout = OnLogoutU8SDKCallback;
    }

    void OnLogoutU8SDKCallback()
    {
        U8SDKInterface.Instance.loginState = U8SDKInterface.LoginState.loggedOut;

        PlayerPrefs.DeleteKey(PrefsKey.LastLoginInfo);
        
        AnalyticsWrapper.Instance.UmengProfileSignOff();
        SceneManager.LoadScene("Login");
    }

}
