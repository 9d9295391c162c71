using System.Collections;

[DataFromJson(typeof(RobotLootList), jsonPath = "Assets/Data/Raw/RobotLoot.json", assetPath = "Assets/Data/RobotLoot.asset")]
[System.Serializable]
public class RobotLootData
{
    public int id;
    public int lootType;
    public int time;
    public string[] weapon;
    public string[] count;
}

/// <summary>
/// What a dead bot drops, by its loot type and the match seconds elapsed. Rows of one loot type
/// are in ascending time order; each covers the seconds up to its time.
/// </summary>
public class RobotLootList : AssetData<RobotLootData>
{
    public RobotLootList() : base()
    {

    }

    /// <summary>
    /// Past the last row's time, the last row of that loot type applies.
    /// </summary>
    public RobotLootData GetRobotLootDataByLootTypeAndTime(int lootType, int time)
    {
        RobotLootData result = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].lootType == lootType)
            {
                result = dataList[i];
                if (time <= dataList[i].time)
                {
                    break;
                }
            }
        }
        return result;
    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }

    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        ArrayList weapons = hashtable["weapon"] as ArrayList;
        ArrayList counts = hashtable["count"] as ArrayList;
        RobotLootData data = new RobotLootData
        {
            id = (int)hashtable["id"],
            lootType = (int)hashtable["lootType"],
            time = (int)hashtable["time"],
            weapon = new string[weapons.Count],
            count = new string[counts.Count]
        };
        for (int i = 0; i < weapons.Count; i++)
        {
            data.weapon[i] = weapons[i] as string;
            data.count[i] = counts[i] as string;
        }
        return data;
    }
}
