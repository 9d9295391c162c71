using EldaTec;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's message box, kept over every scene: the loading mark, a short message that fades, and a
/// dialog with an OK button.
/// </summary>
public class UIMessageBox : Singleton<UIMessageBox>
{
    public delegate void OnClickCallback(ID_BUTTON buttonID);

    public GameObject loading;
    public Text messageText;
    public GameObject okDialog;
    public Text okText;
    public GameObject getGoldBGCanvas;
    public UIGetGold getGoldPrefab;
    public UIGuideDialog guideDialogPrefab;
    const float k_messageSeconds = 2f;
    OnClickCallback _okCallback;

    public void ShowLoadingMessage()
    {
        loading.SetActive(true);
    }

    public void StopLoadingMessage()
    {
        loading.SetActive(false);
    }

    public void ShowMessageContent(string content, MB_TYPE type)
    {
        Debug.Log("[UIMessageBox] " + content);
        messageText.text = content;
        messageText.gameObject.SetActive(true);
        CancelInvoke("HideMessage");
        Invoke("HideMessage", k_messageSeconds);
    }

    void HideMessage()
    {
        messageText.gameObject.SetActive(false);
    }

    public void ShowErrorMessage(int errorCode, OnClickCallback callback)
    {
        ShowMessageContentWithOK(Utils.GetErrorIDS(errorCode), callback);
    }

    public void ShowMessageContentWithOK(string content, OnClickCallback callback)
    {
        Debug.Log("[UIMessageBox] " + content);
        okText.text = content;
        _okCallback = callback;
        okDialog.SetActive(true);
    }

    /// <summary>
    /// The popup that shows gold won; its OK calls back.
    /// </summary>
    public void PlayGetGold(int gold, OnClickCallback callback)
    {
        getGoldBGCanvas.SetActive(true);
        UITools.AddChild(getGoldBGCanvas, getGoldPrefab.gameObject).GetComponent<UIGetGold>().InitData(gold, callback);
    }

    /// <summary>
    /// Asks a new player whether to take the tutorial.
    /// </summary>
    public void ShowGuideDialog(OnClickCallback callback)
    {
        UITools.AddChild(gameObject, guideDialogPrefab.gameObject).GetComponent<UIGuideDialog>().InitCallback(callback);
    }

    public void OnClickOK()
    {
        okDialog.SetActive(false);
        OnClickCallback callback = _okCallback;
        _okCallback = null;
        if (callback != null)
        {
            callback(ID_BUTTON.ID_OK);
        }
    }
}
