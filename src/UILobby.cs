using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The matchmaking lobby: counts down the seconds until the server's match should begin, and
/// its close button asks to leave (UITitle sends the request and hides the lobby on the reply).
/// </summary>
public class UILobby : MonoBehaviour
{
    public Text timeText;
    public CommonDelegate.DelegateVoid_Void CloseLobbyCallback;

    float _remainTime;

    public void InitInfoData(int matchWillTime)
    {
        _remainTime = Mathf.Max(0, matchWillTime);
        RefreshTimeText();
    }

    void Update()
    {
        if (_remainTime <= 0)
        {
            return;
        }
        _remainTime = Mathf.Max(0, _remainTime - Time.deltaTime);
        RefreshTimeText();
    }

    void RefreshTimeText()
    {
        timeText.text = Mathf.CeilToInt(_remainTime).ToString();
    }

    public void CloseOnClick()
    {
        if (CloseLobbyCallback != null)
        {
            CloseLobbyCallback();
        }
    }
}
