using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rank boards; a red dot on each board (1 today's wins, 2 today's kills, 3 week's wins, 4 week's kills)
/// that has a reward to take.
/// </summary>
public class RankListController : MonoBehaviour
{
    public static RankListController instance;
    public GameObject rankAwardButton;
    public GameObject[] redDots;

    void Awake()
    {
        instance = this;
    }

    public void IsShowRedDot(Dictionary<int, int> rankRedDots)
    {
        for (int i = 0; i < redDots.Length; i++)
        {
            redDots[i].SetActive(rankRedDots.ContainsKey(i + 1));
        }
    }
}
