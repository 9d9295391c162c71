using System.Collections.Generic;
using UnityEngine;
using EldaTec;

/// <summary>
/// A tab of the head picker: every portrait of one type of the portrait table in rows of TRow, the
/// ones the player owns (PlayerData.itemDict) in headInfoDict; choosing one wears it.
/// </summary>
public abstract class UIChangePortrait<TRow> : MonoBehaviour where TRow : Component
{
    public TRow headItemPrefab;
    public Transform grid;
    public Dictionary<string, PortraitData> headInfoDict = new Dictionary<string, PortraitData>();

    /// <summary>The portrait table's type of this tab.</summary>
    protected abstract int PortraitType { get; }

    /// <summary>How many cells a row holds.</summary>
    protected abstract int RowSize { get; }

    protected abstract void InitRow(TRow row, int index, string itemID);

    protected abstract void Wear(string itemID);

    void OnEnable()
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            Destroy(grid.GetChild(i).gameObject);
        }
        List<PortraitData> list = Singleton<DataManager>.Instance.portraitDataList.dataList.FindAll(p => p.type == PortraitType);
        list.Sort((a, b) => a.order.CompareTo(b.order));
        headInfoDict.Clear();
        foreach (PortraitData data in list)
        {
            if (PlayerData.Instance.itemDict.ContainsKey(data.itemID))
            {
                headInfoDict.Add(data.itemID, data);
            }
        }
        // The last row is filled up with "none" slots.
        int rowSize = RowSize;
        TRow row = null;
        for (int i = 0; i < list.Count || i % rowSize != 0; i++)
        {
            if (i % rowSize == 0)
            {
                row = UITools.AddChild(grid.gameObject, headItemPrefab.gameObject).GetComponent<TRow>();
            }
            InitRow(row, i % rowSize, i < list.Count ? list[i].itemID : "none");
        }
    }

    /// <summary>
    /// An owned portrait is worn at once; one not owned tells how to get it.
    /// </summary>
    public void SetCurChooseHeadInfo(string itemID)
    {
        if (!headInfoDict.ContainsKey(itemID))
        {
            PortraitData data = Singleton<DataManager>.Instance.portraitDataList.portraitDict[itemID];
            Singleton<UIMessageBox>.Instance.ShowMessageContent(string.Format(Localization.Get("IDS_DES_PORTRAIT_GETWAY_" + data.getway), data.getWayVar), MB_TYPE.MB_SCALE_TEXT);
            return;
        }
        Wear(itemID);
    }
}
