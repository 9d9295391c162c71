using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings panel (opened from the Title's head): the player's head icon and frame, the head
/// picker and the about panel.
/// </summary>
public class PlayerSettingPanel : MonoBehaviour
{
    public Image headIcon;
    public Image headFrame;
    public GameObject changeHeadPanel;
    public GameObject aboutPanel;
    public UITitle uiTitle;

    void OnEnable()
    {
        ChangeHead();
    }

    /// <summary>
    /// Shows the head icon and frame the player wears, here and on the Title's profile.
    /// </summary>
    public void ChangeHead()
    {
        headIcon.sprite = Resources.Load("UI/ugui/HeadIcon/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headIcon).icon, typeof(Sprite)) as Sprite;
        headFrame.sprite = Resources.Load("UI/ugui/HeadFrame/" + Singleton<DataManager>.Instance.itemDataList.GetData(PlayerData.Instance.role_mine.headFrame).icon, typeof(Sprite)) as Sprite;
        uiTitle.headIcon.sprite = headIcon.sprite;
        uiTitle.headFrame.sprite = headFrame.sprite;
    }

    public void HeadOnClick()
    {
        changeHeadPanel.SetActive(true);
    }

    public void AboutOnClick()
    {
        aboutPanel.SetActive(true);
    }

    public void CloseOnClick()
    {
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Main);
    }
}
