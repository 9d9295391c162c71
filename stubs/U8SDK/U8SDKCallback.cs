// Stand-in for U8SDK's callback object: the persistent component that receives the SDK's login reports.
using System.Collections;
using EvroLio.Utils;
using UnityEngine;

public class U8SDKCallback : MonoBehaviour
{
    /// <summary>
    /// Makes sure one persistent callback object exists. On a channel that logs in by itself, the
    /// SDK logs in as soon as it is created.
    /// </summary>
    public static U8SDKCallback InitCallback()
    {
        U8SDKCallback callback = FindObjectOfType<U8SDKCallback>();
        if (callback == null)
        {
            GameObject go = new GameObject("U8SDKCallback");
            DontDestroyOnLoad(go);
            callback = go.AddComponent<U8SDKCallback>();
            if (U8SDKInterface.Instance.SupportSDKAutoLogin)
            {
                U8SDKInterface.Instance.Login();
            }
        }
        return callback;
    }

    /// <summary>
    /// The SDK's login success, as the JSON text of the login info. Kept for SavedLoginJson when
    /// no OnLoginSuc handler is set.
    /// </summary>
    public void OnLoginSuc(string json)
    {
        U8SDKInterface sdk = U8SDKInterface.Instance;
        Hashtable ht = FCJson.jsonDecode(json) as Hashtable;
        if (ht == null)
        {
            Debug.LogError("[U8SDK] bad login info: " + json);
            return;
        }
        sdk.htLogin = ht;
        sdk.loginSucJsonStr = json;
        Debug.Log(string.Format("[U8SDK] login {0} {1}", ht["loginMethod"], ht["username"]));
        if (sdk.OnLoginSuc != null)
        {
            sdk.OnLoginSuc(ht);
        }
        else
        {
            sdk.SavedLoginJson = json;
        }
    }
}
