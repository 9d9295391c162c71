/*
 * Loads bot equipment rows from a JSON table and picks one row within an equip group by weight.
 * ConvertData turns each decoded Hashtable into a RobotEquipData, pairing the weapon and count
 * lists by index. GetAllWeight sums one group's weights, which gives the range that the draw
 * passed to GetRobotEquipDataByWeight comes from.
 */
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
        return SumWeight(d => d.equip == equip, d => d.weight);
    }

    /// <summary>
    /// weight is a value in [0, GetAllWeight(equip)).
    /// </summary>
    public RobotEquipData GetRobotEquipDataByWeight(string equip, int weight)
    {
        return PickByWeight(d => d.equip == equip, d => d.weight, weight);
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
        // Integer columns are unboxed with a direct int cast, so the JSON decoder must hand them
        // over as boxed ints.
        RobotEquipData data = new RobotEquipData
        {
            id = (int)hashtable["id"],
            equip = hashtable["equip"] as string,
            weight = (int)hashtable["weight"],
            weapon = new string[weapons.Count],
            count = new int[counts.Count],
            lootType = (int)hashtable["lootType"]
        };
        // Weapon i pairs with count i. The loop runs over the weapon list, so every weapon needs a
        // count at the same index.
        for (int i = 0; i < weapons.Count; i++)
        {
            data.weapon[i] = weapons[i] as string;
            data.count[i] = (int)counts[i];
        }
        return data;
    }
}
