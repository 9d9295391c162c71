using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's message box: shows a text to the player.
/// </summary>
public class UIMessageBox : Singleton<UIMessageBox>
{
    public Text messageText;

    public void ShowMessageContent(string content, MB_TYPE type)
    {
        messageText.text = content;
        messageText.gameObject.SetActive(true);
        Debug.Log("[UIMessageBox] " + content);
    }
}
