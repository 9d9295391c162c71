/*
 * Loads bot type rows from JSON and chooses them in two weighted steps: first a row within a
 * robotTypeID group, then a model within that row. ConvertData builds each RobotTypeData and
 * parses the float columns through ToString, so both integer and fractional JSON numbers are
 * accepted. GetRobotTypeDataById is a linear scan that returns the first row with a matching id,
 * or null.
 */
using System.Collections;

[DataFromJson(typeof(RobotTypeList), jsonPath = "Assets/Data/Raw/RobotType.json", assetPath = "Assets/Data/RobotType.asset")]
[System.Serializable]
public class RobotTypeData
{
    public int id;
    public string robotTypeID;
    public int weight;
    public EnumRobotType type;
    public string[] model;
    public int[] modelWeight;
    public float idelTime;
    public float viewRange;
    public string equip;
    public int rollP;
    public int grenadeP;
    public float deviation_k;
    public float deviation_b;

    /// <summary>
    /// Draws an integer in [0, sum) and walks the running total, returning the first model whose
    /// cumulative weight exceeds the draw. For example, weights {2, 3} give a sum of 5; draws 0 and
    /// 1 return model[0], and draws 2 to 4 return model[1].
    /// </summary>
    public string GetModelByWeight()
    {
        int sum = 0;
        for (int i = 0; i < modelWeight.Length; i++)
        {
            sum += modelWeight[i];
        }
        int randomValue = UnityEngine.Random.Range(0, sum);
        int sumPos = 0;
        for (int i = 0; i < modelWeight.Length; i++)
        {
            sumPos += modelWeight[i];
            if (randomValue < sumPos)
            {
                return model[i];
            }
        }
        // Reached only when no model matched, for example when every weight is 0. Random.Range(0,
        // 0) returns 0, which is never below a running sum of 0.
        return model[model.Length - 1];
    }
}

/// <summary>
/// Bot types, grouped by the robotTypeID that RobotCreate rows name and picked by weight within a group.
/// </summary>
public class RobotTypeList : AssetData<RobotTypeData>
{
    public RobotTypeList() : base()
    {

    }

    public RobotTypeData GetRobotTypeDataById(int id)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].id == id)
            {
                return dataList[i];
            }
        }
        return null;
    }

    public int GetAllWeight(string robotTypeID)
    {
        return SumWeight(d => d.robotTypeID == robotTypeID, d => d.weight);
    }

    /// <summary>
    /// weight is a value in [0, GetAllWeight(robotTypeID)).
    /// </summary>
    public RobotTypeData GetRobotTypeDataByWeight(string robotTypeID, int weight)
    {
        return PickByWeight(d => d.robotTypeID == robotTypeID, d => d.weight, weight);
    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }

    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        ArrayList models = hashtable["model"] as ArrayList;
        ArrayList modelWeights = hashtable["modelWeight"] as ArrayList;
        RobotTypeData data = new RobotTypeData
        {
            id = (int)hashtable["id"],
            robotTypeID = hashtable["robotTypeID"] as string,
            weight = (int)hashtable["weight"],
            type = (EnumRobotType)hashtable["type"],
            model = new string[models.Count],
            modelWeight = new int[modelWeights.Count],
            idelTime = float.Parse(hashtable["idelTime"].ToString()),
            viewRange = float.Parse(hashtable["viewRange"].ToString()),
            equip = hashtable["equip"] as string,
            rollP = (int)hashtable["rollP"],
            grenadeP = (int)hashtable["grenadeP"],
            deviation_k = float.Parse(hashtable["deviation_k"].ToString()),
            deviation_b = float.Parse(hashtable["deviation_b"].ToString())
        };
        // Models pair with modelWeight by index. The loop runs over model, so modelWeight needs at
        // least as many entries.
        for (int i = 0; i < models.Count; i++)
        {
            data.model[i] = models[i] as string;
            data.modelWeight[i] = (int)modelWeights[i];
        }
        return data;
    }
}
