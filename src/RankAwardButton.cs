using UnityEngine;

/// <summary>
/// The rank reward button; its red dot shows while any board has a reward to take.
/// </summary>
public class RankAwardButton : MonoBehaviour
{
    public GameObject redDot;

    public void IsShowRedButton()
    {
        redDot.SetActive(Singleton<GameLogicManager>.Instance.rankRedDots.Count > 0);
    }
}
