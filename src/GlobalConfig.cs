/*
 * Holds named configuration values of mixed types, each row carrying a type tag and one slot per
 * supported type. InitMap indexes the rows by name and must run before HasConfigDefine or
 * getConfig can find anything. InitHotData swaps in rows from an asset bundle and rebuilds that
 * index. getConfig returns the slot chosen by the row's type tag as a boxed object for the caller
 * to cast.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

[DataFromJson(typeof(GlobalConfig), jsonPath = "Assets/Data/Raw/global_config.json", assetPath = "Assets/Data/GlobalConfig.asset")]
[Serializable]
public class GlobalConfigData
{
    public string name;    
    public string type;     
    public int intValue;    
    public float floatValue; 
    public int boolValue; 
    public string stringValue;
}

public class GlobalConfig : AssetData<GlobalConfigData>
{
	/// <summary>
	/// Name-to-row index filled by InitMap; empty until then.
	/// </summary>
	public Dictionary<string,GlobalConfigData> _map = new Dictionary<string, GlobalConfigData>();

	public GlobalConfig() : base()
	{
	}

	public bool HasConfigDefine(string name)
	{
		return _map.ContainsKey(name);
	}

	public void InitMap()
	{
        _map.Clear();
		foreach(GlobalConfigData data in dataList)
		{	
			// Add throws on a repeated name, so every name in the table must be unique.
			_map.Add(data.name, data);
		}		
	}

	/// <summary>
	/// 初始化热更新表配置，重新生成GLOBAL_CONFIG表的MAP
	/// </summary>
	/// <param name="assetBundle"></param>
	public void InitHotData(AssetBundle assetBundle)
	{
		// When the bundle lacks the asset, the current rows and map are left untouched.
		if (assetBundle.Contains("GlobalConfig.asset"))
		{
			GlobalConfig globalConfigData = assetBundle.LoadAsset("GlobalConfig.asset") as GlobalConfig;

			dataList.Clear();
			dataList.AddRange(globalConfigData.dataList);
			InitMap();
		}
	}

	public void Reset()
	{
		_map.Clear();
		InitMap();
	}

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual (jsonString);
    }
    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;

        // floatValue goes through ToString and float.Parse, so a whole number stored in the JSON
        // as an int still reads as a float.
        GlobalConfigData data = new GlobalConfigData
        {
            name = hashtable["name"] as string,
            type = hashtable["type"] as string,
            intValue = (int)hashtable["intValue"],
            floatValue = float.Parse(hashtable["floatValue"].ToString()),
            boolValue = (int)hashtable["boolValue"],
            stringValue = hashtable["stringValue"] as string
        };

        return data;
    }

    //这里不封装为属性是为了能尽快了解到表格数据有缺少 ，因为如果用属性来访问，就只有用到的时候报错
    //这样会导致不能及时发现配置的缺失
    public object getConfig(string name)
    {
        // A missing name is logged and the indexer below then throws, so absent config surfaces at
        // its first use.
        if (!_map.ContainsKey(name))
        {
            Debug.Log(name);
        }

        GlobalConfigData configData = _map[name];
        if (configData.type == "int")
        {
            return configData.intValue;
        }
        else if (configData.type == "string")
        {
            return configData.stringValue;
        }
        else if (configData.type == "bool")
        {
            // Bool rows store a number, and only 1 reads as true.
            return (configData.boolValue == 1);
        }
        else if (configData.type == "float")
        {
            return configData.floatValue;
        }
        // Reached when the type tag is none of the four handled strings.
        return null;
    }
}
