/*
 * Loads the bot name table from JSON. ConvertData turns each decoded Hashtable row into a
 * RobotNameData that holds only its name string, which is null when the row's name is missing or
 * not a string.
 */
using System.Collections;

[DataFromJson(typeof(RobotNameList), jsonPath = "Assets/Data/Raw/robot_name.json", assetPath = "Assets/Data/RobotName.asset")]
[System.Serializable]
public class RobotNameData
{
    public string name;
}

public class RobotNameList : AssetData<RobotNameData>
{
    public RobotNameList() : base()
    {

    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }

    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        RobotNameData data = new RobotNameData
        {
            name = hashtable["name"] as string
        };
        return data;
    }
}
