using System.Collections;

[DataFromJson(typeof(RobotEquipList), jsonPath = "Assets/Data/Raw/RobotEquip.json", assetPath = "Assets/Data/RobotEquip.asset")]
[System.Serializable]
public class RobotEquipData
{
    public int id;
    public string equip;
    public int weight;
    public string[] weapon;
    public int[] count;
    public int lootType;
}

/// <summary>
/// Bot equipment sets, grouped by the equip key that RobotType rows name and picked by weight within a group.
/// </summary>
public class RobotEquipList : AssetData<RobotEquipData>
{
    public RobotEquipList() : base()
    {

    }

    public int GetAllWeight(string equip)
    {
        int sum = 0;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].equip == equip)
            {
                sum += dataList[i].weight;
            }
        }
        return sum;
    }

    /// <summary>
    /// weight is a value in [0, GetAllWeight(equip)).
    /// </summary>
    public RobotEquipData GetRobotEquipDataByWeight(string equip, int weight)
    {
        int sumPos = 0;
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].equip == equip)
            {
                sumPos += dataList[i].weight;
                if (weight < sumPos)
                {
                    return dataList[i];
                }
            }
        }
        return null;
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
        RobotEquipData data = new RobotEquipData
        {
            id = (int)hashtable["id"],
            equip = hashtable["equip"] as string,
            weight = (int)hashtable["weight"],
            weapon = new string[weapons.Count],
            count = new int[counts.Count],
            lootType = (int)hashtable["lootType"]
        };
        for (int i = 0; i < weapons.Count; i++)
        {
            data.weapon[i] = weapons[i] as string;
            data.count[i] = (int)counts[i];
        }
        return data;
    }
}
