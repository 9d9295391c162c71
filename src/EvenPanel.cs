/*
 * Shows an even number of rewards centred in a row of four slots: two rewards fill the middle
 * slots 2 and 3, and four fill every slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EvenPanel : MonoBehaviour
{
    public GameObject award1;
    public GameObject award2;
    public GameObject award3;
    public GameObject award4;
    public Image ad1Image;
    public Image ad2Image;
    public Image ad3Image;
    public Image ad4Image;
    public Text ad1Text;
    public Text ad2Text;
    public Text ad3Text;
    public Text ad4Text;

    /// <summary>
    /// All slots are hidden first, so any other count, including zero, shows nothing. Each icon is
    /// loaded from Resources at "UI/Task/" plus the item id. If no sprite is found, overrideSprite
    /// becomes null and the Image falls back to its own sprite.
    /// </summary>
    public void ShowAward(List<AwardData> lt)
    {
        HideAward();

        if (lt.Count == 2)
        {
            ad2Image.overrideSprite = Resources.Load("UI/Task/" + lt[0].itemID, typeof(Sprite)) as Sprite;
            ad2Text.text = lt[0].amount.ToString();
            ad3Image.overrideSprite = Resources.Load("UI/Task/" + lt[1].itemID, typeof(Sprite)) as Sprite;
            ad3Text.text = lt[1].amount.ToString();
            award2.SetActive(true);
            award3.SetActive(true);
        }
        else if (lt.Count == 4)
        {
            ad1Image.overrideSprite = Resources.Load("UI/Task/" + lt[0].itemID, typeof(Sprite)) as Sprite;
            ad1Text.text = lt[0].amount.ToString();
            ad2Image.overrideSprite = Resources.Load("UI/Task/" + lt[1].itemID, typeof(Sprite)) as Sprite;
            ad2Text.text = lt[1].amount.ToString();
            ad3Image.overrideSprite = Resources.Load("UI/Task/" + lt[2].itemID, typeof(Sprite)) as Sprite;
            ad3Text.text = lt[2].amount.ToString();
            ad4Image.overrideSprite = Resources.Load("UI/Task/" + lt[3].itemID, typeof(Sprite)) as Sprite;
            ad4Text.text = lt[3].amount.ToString();
            award1.SetActive(true);
            award2.SetActive(true);
            award3.SetActive(true);
            award4.SetActive(true);
        }
    }
    /// <summary>
    /// Hides all four slots so nothing from an earlier call stays visible.
    /// </summary>
    void HideAward()
    {
        award1.SetActive(false);
        award2.SetActive(false);
        award3.SetActive(false);
        award4.SetActive(false);
    }
}
