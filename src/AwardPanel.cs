using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The reward popup: an even number of rewards is laid out by the even panel, an odd number by the
/// odd panel; the other panel is hidden.
/// </summary>
public class AwardPanel : MonoBehaviour
{
    public EvenPanel evenPanel;
    public OddPanel oddPanel;

    public void ShowAward(List<AwardData> lt)
    {
        bool even = lt.Count % 2 == 0;
        evenPanel.gameObject.SetActive(even);
        oddPanel.gameObject.SetActive(!even);
        if (even)
        {
            evenPanel.ShowAward(lt);
        }
        else
        {
            oddPanel.ShowAward(lt);
        }
    }
}
