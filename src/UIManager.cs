using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Title screen's panels and its stamina countdown.
/// </summary>
public class UIManager : Singleton<UIManager>
{
    public GameObject Countdown;
    public Text timeText;
    public GameObject redDot;
}
