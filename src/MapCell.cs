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
    /// The local player walking onto the item picks it up.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (GameMain.Instance.localPlayerActor != null && other.gameObject == GameMain.Instance.localPlayerActor.gameObject)
        {
            GameMain.Instance.SetWeaponIcon(this);
        }
    }
}
