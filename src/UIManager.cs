using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Title screen's panels (one per EnumUIType, in its order), the player's props and the stamina countdown.
/// </summary>
public class UIManager : Singleton<UIManager>
{
    public GameObject[] panels;
    public GameObject Countdown;
    public Text timeText;
    public GameObject redDot;
    public Text goldText;
    public Text vitalityText;
    public GuideManager guideManager;

    void OnEnable()
    {
        PlayerData.Instance.OnRefreshPlayerPropCallback += OnRefreshPlayerProp;
    }

    void OnDisable()
    {
        PlayerData.Instance.OnRefreshPlayerPropCallback -= OnRefreshPlayerProp;
    }

    /// <summary>
    /// Shows the named panel and hides the others.
    /// </summary>
    public void OpenUI(EnumUIType type)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].SetActive(i == (int)type);
        }
    }

    public void OnRefreshPlayerProp()
    {
        goldText.text = PlayerData.Instance.gold.ToString();
        vitalityText.text = PlayerData.Instance.vitality + "/" + PlayerData.Instance.vitMaxValue;
    }
}
