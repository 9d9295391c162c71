/*
 * Loads the experience cap for each level and looks it up by level number once InitData has run.
 * GetData logs and returns null for an unknown level.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(PlayerLevelDataList), jsonPath = "Assets/Data/Raw/playerlevel.json", assetPath = "Assets/Resources/Data/PlayerLevelDataList.asset")]
[System.Serializable]
public class PlayerLevelData
{
    public int level;
    public int expMax;
}

public class PlayerLevelDataList : AssetData<PlayerLevelData>
{
    public Dictionary<int, PlayerLevelData> dataDict = new Dictionary<int, PlayerLevelData>();

    public PlayerLevelDataList() : base()
    {

    }

    public void InitData()
    {
        dataDict.Clear();
        for (int i = 0; i < dataList.Count; ++i)
        {
            var data = dataList[i];
            // Keyed by level, so a repeated level makes Add throw.
            dataDict.Add(data.level, data);
        }
    }

    public PlayerLevelData GetData(int id)
    {
        if (dataDict.ContainsKey(id))
        {
            return dataDict[id];
        }
        else
        {
            UnityEngine.Debug.Log("[PlayerLevelData] Key not found" + id);
        }
        return null;
    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual (jsonString);
    }
    protected override object ConvertData(object obj)
    {
        Hashtable hashtable = obj as Hashtable;
        // The JSON id column becomes level and the exp column becomes expMax.
        PlayerLevelData data = new PlayerLevelData
        {
            level = (int)hashtable["id"],
            expMax = (int)hashtable["exp"]
        };
        return data;
    }
}
