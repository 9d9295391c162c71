/*
 * Loads skill rows from JSON and serves them by id. ConvertData fills every SkillInfoData column
 * from a decoded Hashtable. InitData must run after the rows are loaded, because it builds the
 * skillDict that GetData reads. GetData logs and returns null for an unknown id, so callers have
 * to check the result.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(SkillInfoList), jsonPath = "Assets/Data/Raw/skill.json", assetPath = "Assets/Data/SkillInfo.asset")]
[System.Serializable]
public class SkillInfoData
{
    public int id;
    public string itemId;
    public string name;
    public EnumRoleAction action;
    public float atkDistance;
    public float speed;
    public int isCombo;
    public string atk;
    public int atkRangeVar;
    public float coolDown;
    public string bulletHitSfx;
    public string buffID;
    public string buffTakeEffect;
}

public class SkillInfoList : AssetData<SkillInfoData>
{
    public Dictionary<int, SkillInfoData> skillDict = new Dictionary<int, SkillInfoData>();

    public SkillInfoList() : base()
    {

    }

    /// <summary>
    /// Clears first, so calling it again rebuilds the map rather than adding to it. Dictionary.Add
    /// throws ArgumentException if two rows share an id.
    /// </summary>
    public void InitData()
    {
        skillDict.Clear();
        for (int i = 0; i < dataList.Count; ++i)
        {
            var data = dataList[i];
            skillDict.Add(data.id, data);
        }
    }

    public SkillInfoData GetData(int id)
    {
        // Before InitData has run the dictionary is empty, so every id misses and returns null.
        if (skillDict.ContainsKey(id))
        {
            return skillDict[id];
        }
        else
        {
            UnityEngine.Debug.Log("[SkillInfoData] Key not found" + id);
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
        // Float columns go through ToString and float.Parse, which reads the text using the
        // current culture's number format.
        SkillInfoData data = new SkillInfoData
        {
            id = (int)hashtable["id"],
            itemId = hashtable["itemId"] as string,
            name = hashtable["name"] as string,
            action = (EnumRoleAction)hashtable["action"],
            atkDistance = float.Parse(hashtable["atkDistance"].ToString()),
            speed = float.Parse(hashtable["speed"].ToString()),
            isCombo = (int)hashtable["isCombo"],
            atk = hashtable["atk"] as string,
            atkRangeVar = (int)hashtable["atkRangeVar"],
            coolDown = float.Parse(hashtable["coolDown"].ToString()),
            bulletHitSfx = hashtable["bulletHitSfx"] as string,
            buffID = hashtable["buffID"] as string,
            buffTakeEffect = hashtable["buffTakeEffect"] as string
        };
        return data;
    }
}
