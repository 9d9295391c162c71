/*
 * Loads weighted item groups, where each row lists a variable number of items with matching
 * weights. InitData then indexes the groups by group id.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(ItemRefreshGroupList), jsonPath = "Assets/Data/Raw/item_refresh_group.json", assetPath = "Assets/Data/ItemRefreshGroup.asset")]
[System.Serializable]
public class ItemRefreshGroupData
{
	public  string   groupId;
	public  int      size;
	public string[]   item;
	public int[]      weight;
}


public class ItemRefreshGroupList : AssetData<ItemRefreshGroupData>
{
    public Dictionary<string,ItemRefreshGroupData> itemRefreshGroupDict = new Dictionary<string, ItemRefreshGroupData>();
    public ItemRefreshGroupList() : base()
	{
        
	}

    public void InitData()
    {
        itemRefreshGroupDict.Clear();
        for (int i = 0; i < dataList.Count;++i)
        {
            var data = dataList[i];
            // Add throws on a repeated group id.
            itemRefreshGroupDict.Add(data.groupId,data);
        }
    }

	public override void ParseRawManual(string jsonString)
	{
		base.ParseRawManual(jsonString);
	}

	protected override object ConvertData(object go)
	{
		Hashtable hashtable = go as Hashtable;
        ItemRefreshGroupData data = new ItemRefreshGroupData();
        data.groupId = hashtable["groupId"] as string;
        data.size = (int)hashtable["size"];
        // The JSON row is flat, and size says how many numbered column pairs to read. For example,
        // size 3 reads item1 to item3 and weight1 to weight3 into arrays of length 3, keeping
        // item[i] paired with weight[i].
        data.item = new string[data.size];
        data.weight = new int[data.size];
        for (int i = 0; i < data.size;++i)
        {
            data.item[i] = hashtable["item" + (i + 1)] as string;
            data.weight[i] = (int)hashtable["weight" + (i + 1)];
        }

        return data;
	}
}
