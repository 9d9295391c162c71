/// <summary>
/// The frame tab of the head picker.
/// </summary>
public class UIChangeHeadFrame : UIChangePortrait<HeadFrameItem>
{
    /// <summary>
    /// Only portrait-table entries whose type is 2 are listed on this tab.
    /// </summary>
    protected override int PortraitType { get { return 2; } }

    /// <summary>
    /// A row holds as many cells as the prefab's headInfoList has entries, the same rule as the
    /// avatar tab.
    /// </summary>
    protected override int RowSize { get { return headItemPrefab.headInfoList.Count; } }

    protected override void InitRow(HeadFrameItem row, int index, string itemID)
    {
        row.InitHeadItemData(this, index, itemID);
    }

    protected override void Wear(string itemID)
    {
        PlayerData.Instance.role_mine.headFrame = itemID;
    }
}
