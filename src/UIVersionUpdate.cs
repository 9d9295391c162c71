using UnityEngine;
using EldaTec;

/// <summary>
/// 强制版本更新界面
/// </summary>
public class UIVersionUpdate : MonoBehaviour
{

    public GameObject btnGoogle;
    // Use this for initialization
    void Start()
    {
        // Assigns rather than adds, replacing any other onClick handler on the button.
        UIEventListener.Get(btnGoogle).onClick = this.OnGoogleClick;
    }

    void OnGoogleClick(GameObject go)
    {
        Application.OpenURL(ServerManager.s_forceUpdateUrl);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
