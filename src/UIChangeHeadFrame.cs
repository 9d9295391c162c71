using System.Collections.Generic;
using UnityEngine;
using EldaTec;

/// <summary>
/// The frame tab of the head picker: every frame of the portrait table in rows of HeadFrameItem, the
/// ones the player owns (PlayerData.itemDict) in headInfoDict; choosing one puts it on.
/// </summary>
public class UIChangeHeadFrame : MonoBehaviour
{
    public HeadFrameItem headItemPrefab;
    public Transform grid;
    public Dictionary<string, PortraitData> headInfoDict = new Dictionary<string, PortraitData>();

    void OnEnable()
    {
        InitHeadList(2, headItemPrefab.headInfoList.Count);
    }

    void InitHeadList(int type, int rowSize)
    {
        for (int i = 0; i < grid.childCount; i++)
        {
            Destroy(grid.GetChild(i).gameObject);
        }
        List<PortraitData> list = Singleton<DataManager>.Instance.portraitDataList.dataList.FindAll(p => p.type == type);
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
        HeadFrameItem row = null;
        for (int i = 0; i < list.Count || i % rowSize != 0; i++)
        {
            if (i % rowSize == 0)
            {
                row = UITools.AddChild(grid.gameObject, headItemPrefab.gameObject).GetComponent<HeadFrameItem>();
            }
            row.InitHeadItemData(this, i % rowSize, i < list.Count ? list[i].itemID : "none");
        }
    }

    /// <summary>
    /// An owned frame is put on at once; one not owned tells how to get it.
    /// </summary>
    public void SetCurChooseHeadInfo(string itemID)
    {
        if (!headInfoDict.ContainsKey(itemID))
        {
            PortraitData data = Singleton<DataManager>.Instance.portraitDataList.portraitDict[itemID];
            Singleton<UIMessageBox>.Instance.ShowMessageContent(string.Format(Localization.Get("IDS_DES_PORTRAIT_GETWAY_" + data.getway), data.getWayVar), MB_TYPE.MB_SCALE_TEXT);
            return;
        }
        PlayerData.Instance.role_mine.headFrame = itemID;
    }
}
