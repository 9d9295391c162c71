using UnityEngine;

/// <summary>
/// A point on the map where an item may lie; its refresh id names the item groups to draw from.
/// </summary>
public class ItemPosInfo : MonoBehaviour
{
    public EnumRefreshID refreshID;
}
