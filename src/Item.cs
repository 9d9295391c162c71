/*
 * Loads item definitions from JSON and indexes them by their item id string. InitData must run
 * after the rows are loaded to fill itemDict. GetData reads only that dictionary, logging and
 * returning null for an unknown id.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(ItemDataList), jsonPath = "Assets/Data/Raw/item.json", assetPath = "Assets/Data/Item.asset")]
[System.Serializable]
public class ItemData
{
	public  string id;
	public  EnumItemType type;                                                       
	public  string pos;
	public  string name;
	public  string desc;
	public  string icon;
	public  string model;
    public string model_women;
    public string modelItem;
	public  int    stack;                                                              
	public  int    var1;                                                             
	public  string var2;
	public  int var3;
}


public class ItemDataList : AssetData<ItemData>
{
    /// <summary>
    /// Empty until InitData runs, so GetData finds nothing before that.
    /// </summary>
    public Dictionary<string, ItemData> itemDict = new Dictionary<string, ItemData>();
	public ItemDataList() : base()
	{

	}

	public void InitData()
	{
		itemDict.Clear();
		// Clearing first lets InitData run again after a reload; Add throws on a duplicate item
		// id.
		for (int i = 0; i < dataList.Count; ++i)
		{
			var data = dataList[i];
			itemDict.Add(data.id, data);
		}
	}

	public ItemData GetData(string id)
	{
		// Misses are logged rather than thrown, so callers must handle a null result.
		if (itemDict.ContainsKey(id))
		{
			return itemDict[id];
		}
		else
		{
			UnityEngine.Debug.Log("dataDict not Contains" + id + "Key");
		}
		return null;
	}

	public override void ParseRawManual (string jsonString)
	{
		base.ParseRawManual (jsonString);
	}

	protected override object ConvertData(object go)
	{
		Hashtable hashtable = go as Hashtable;

        // Several JSON keys differ from the field names: itemId becomes id, description becomes
        // desc and instance becomes modelItem. type is unboxed straight into EnumItemType.
        ItemData data = new ItemData
        {
            id = hashtable["itemId"] as string,
            type = (EnumItemType)hashtable["type"],
            pos = hashtable["pos"] as string,
            name = hashtable["name"] as string,
            desc = hashtable["description"] as string,
            icon = hashtable["icon"] as string,
            model = hashtable["model"] as string,
            model_women = hashtable["model_women"] as string,
            modelItem = hashtable["instance"] as string,
            stack = (int)hashtable["stack"],
            var1 = (int)hashtable["var1"],
            var2 = hashtable["var2"] as string,
            var3 = (int)hashtable["var3"]
        };

        return data;
	}
}
