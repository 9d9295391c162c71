/*
 * Shows the player's gold and diamond counts and switches between the daily and achievement
 * sub-panels, keeping one of them active. The award popup is toggled on its own, and closing
 * returns to the main UI.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Task panel.
/// </summary>
public class TaskPanel : MonoBehaviour
{
    public Text goldNumber;
    public Text masonryNumber;//钻石

    public GameObject dayToDayPanel;
    public GameObject achievementPanel;
    public GameObject taskAwardPanel;

    private void OnEnable()
    {
        // Counts are refreshed each time the panel is shown; RefreshGoldMasonry does the same
        // while it stays open.
        goldNumber.text = PlayerData.Instance.gold.ToString();
        masonryNumber.text = PlayerData.Instance.diamonds.ToString();
    }

    public void RefreshGoldMasonry()
    {
        goldNumber.text = PlayerData.Instance.gold.ToString();
        masonryNumber.text = PlayerData.Instance.diamonds.ToString();
    }

    public void OnClickDayToDay()
    {
        dayToDayPanel.SetActive(true);
        achievementPanel.SetActive(false);
    }

    public void OnClickAchievement()
    {
        dayToDayPanel.SetActive(false);
        achievementPanel.SetActive(true);
    }


    /// <summary>
    /// 显示任务条件满足领取后，奖励领取弹窗
    /// </summary>
    public void ShowTaskAwardPanel()
    {
        taskAwardPanel.SetActive(true);
    }

    /// <summary>
    /// 隐藏任务条件满足领取后，奖励领取弹窗
    /// </summary>
    public void HideTaskAwardPanel()
    {
        taskAwardPanel.SetActive(false);
    }
    
    public void ClosOnClick()
    {
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Main);
    }
}
