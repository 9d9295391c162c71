/// <summary>
/// The avatar tab of the head picker.
/// </summary>
public class UIChangeHead : UIChangePortrait<HeadItem>
{
    /// <summary>
    /// Only portrait-table entries whose type is 1 are listed on this tab.
    /// </summary>
    protected override int PortraitType { get { return 1; } }

    protected override int RowSize { get { return headItemPrefab.headInfoList.Count; } }

    protected override void InitRow(HeadItem row, int index, string itemID)
    {
        row.InitHeadItemData(this, index, itemID);
    }

    protected override void Wear(string itemID)
    {
        // Wearing only assigns headIcon on the player's own role.
        PlayerData.Instance.role_mine.headIcon = itemID;
    }
}
