using UnityEngine;

/// <summary>
/// An item lying on the map (the Goods prefab), with its map id, the count it gives and, for a box, what is inside.
/// </summary>
public class MapCell : MonoBehaviour
{
    public int id;
    public ItemData itemData;
    public int num;
    public string itemJson;

    public void InitCellData(ItemData data, int cellId, int count, string json)
    {
        itemData = data;
        id = cellId;
        num = count;
        itemJson = json;
    }

    /// <summary>
    /// The local player walking onto the item picks it up (in the tutorial, then shows the skill hint); a death box opens over its var2 seconds instead.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!IsLocalPlayer(other))
        {
            return;
        }
        if (itemData.id == Const.item_die_box)
        {
            GameMain.Instance.ShowLoadBoxInfo(itemData.id, float.Parse(itemData.var2), () => GameMain.Instance.OpenBoxMasterClient(id, transform.position, itemJson));
        }
        else
        {
            GameMain.Instance.SetWeaponIcon(this);
            // In the tutorial, taking the guide item moves on to the skill hint and the bot.
            if (PlayerData.Instance.isGuiding && Singleton<UIGuideInMap>.Instance.isFindItem)
            {
                Singleton<UIGuideInMap>.Instance.guideStep2.ShowSkillInfo();
            }
        }
    }

    /// <summary>
    /// Walking off a box stops its opening.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (IsLocalPlayer(other) && itemData.id == Const.item_die_box && GameMain.Instance.IsSupplying())
        {
            GameMain.Instance.InterruptionLoadBox();
        }
    }

    bool IsLocalPlayer(Collider other)
    {
        return GameMain.Instance.localPlayerActor != null && other.gameObject == GameMain.Instance.localPlayerActor.gameObject;
    }
}
