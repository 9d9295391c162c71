using UnityEngine;

/// <summary>
/// An item to put on the map: which, where and its map id.
/// </summary>
public class MapCellData
{
    public int id;
    public string itemID;
    public Vector3 pos;
}
