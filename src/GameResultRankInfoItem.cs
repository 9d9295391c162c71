using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the result screen's board changes: the board's name and the place before and now (0: no place).
/// </summary>
public class GameResultRankInfoItem : MonoBehaviour
{
    public Text nameText;
    public Text rankText;

    public void InitRankInfoItem(string rankName, int oldRank, int newRank)
    {
        nameText.text = rankName;
        rankText.text = (oldRank == 0 ? "-" : oldRank.ToString()) + " > " + newRank;
    }
}
