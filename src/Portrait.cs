/*
 * Loads portrait rows, and InitData indexes them by the item id string rather than by the numeric
 * id.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(PortraitDataList), jsonPath = "Assets/Data/Raw/portrait.json", assetPath = "Assets/Data/Portrait.asset")]
[System.Serializable]
public class PortraitData
{
    public int id;
	public  string itemID;
	public  int type;
	public  int order;
    public int getway;
    public string getWayVar;
}

public class PortraitDataList : AssetData<PortraitData>
{
    /// <summary>
    /// Keyed by itemID and filled only by InitData.
    /// </summary>
    public Dictionary<string, PortraitData> portraitDict = new Dictionary<string, PortraitData>();

    public PortraitDataList() : base()
    {

    }

    public void InitData()
    {
        portraitDict.Clear();
        for (int i = 0; i < dataList.Count; ++i)
        {
            var data = dataList[i];
            // Two portraits for the same item make Add throw.
            portraitDict.Add(data.itemID, data);
        }
    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }
    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        // itemID is read from the JSON itemId column, and every int field is unboxed directly.
        PortraitData data = new PortraitData
        {
            id = (int)hashtable["id"],
            itemID = hashtable["itemId"] as string,
            type = (int)hashtable["type"],
            order = (int)hashtable["order"],
            getway = (int)hashtable["getway"],
            getWayVar = hashtable["getWayVar"] as string
        };
        return data;
    }
}
