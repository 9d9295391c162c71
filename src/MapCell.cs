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
}
