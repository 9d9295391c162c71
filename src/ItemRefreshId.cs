/*
 * Loads refresh entries keyed by EnumRefreshID, each listing a variable number of group ids with
 * weights. InitData indexes them in a dictionary.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(ItemRefreshIdList), jsonPath = "Assets/Data/Raw/item_refresh.json", assetPath = "Assets/Data/ItemRefreshId.asset")]
[System.Serializable]
public class ItemRefreshIdData
{
    public EnumRefreshID id;
	public  int             size;
	public  string[]      group;
	public  int[]         weight;
}


public class ItemRefreshIdList : AssetData<ItemRefreshIdData>
{
    /// <summary>
    /// Filled only by InitData.
    /// </summary>
    public Dictionary<EnumRefreshID, ItemRefreshIdData> itemRefreshIdDict = new Dictionary<EnumRefreshID, ItemRefreshIdData>();
	public ItemRefreshIdList() : base()
	{
        
	}

    public void InitData()
    {
        itemRefreshIdDict.Clear();
        for (int i = 0; i < dataList.Count; ++i)
        {
            var data = dataList[i];
            // Add throws if two rows share an id.
            itemRefreshIdDict.Add(data.id,data);
        }
    }

	public override void ParseRawManual(string jsonString)
	{
		base.ParseRawManual(jsonString);
	}

	protected override object ConvertData(object go)
	{
		Hashtable hashtable = go as Hashtable;

        ItemRefreshIdData data = new ItemRefreshIdData();
        // id is unboxed into the enum, so the JSON value must arrive as a boxed int.
        data.id = (EnumRefreshID)hashtable["id"];
        data.size = (int)hashtable["size"];
        data.group = new string[data.size];
        data.weight = new int[data.size];

        // Reads group1/weight1 through groupN/weightN for N = size, keeping group[i] and weight[i]
        // paired by index.
        for (int i = 0; i < data.size;++i)
        {
            data.group[i] = hashtable["group" + (i + 1)] as string;
            data.weight[i] = (int)hashtable["weight" + (i + 1)];
        }
        return data;
    }
}
