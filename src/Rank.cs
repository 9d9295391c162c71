/*
 * Loads ranking award amounts per rank position and indexes them by rank through InitData.
 * GetAwardNum then picks one of four award columns by a type code.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(RankAwardList), jsonPath = "Assets/Data/Raw/rank.json", assetPath = "Assets/Resources/Data/Rank.asset")]
[System.Serializable]
public class RankAwardData
{
    public int rank;
    public int rankDayKill;
    public int rankDayChicken;
    public int rankWeekKill;
    public int rankWeekChicken;
}

public class RankAwardList : AssetData<RankAwardData>
{
    public Dictionary<int, RankAwardData> dataDict = new Dictionary<int, RankAwardData>();

    public RankAwardList() : base()
    {

    }

    /// <summary>
    /// Type 1 reads rankDayChicken, 2 rankDayKill, 3 rankWeekChicken and 4 rankWeekKill. Example:
    /// GetAwardNum(2, 3) returns rankDayKill of the rank 3 row.
    /// </summary>
    public int GetAwardNum(int type, int rank)
    {
        int num = 0;
        // Any other type, or a rank not in the dictionary (including before InitData runs), leaves
        // the result at 0.
        if (dataDict.ContainsKey(rank))
        {
            switch (type)
            {
                case 1:
                    num = dataDict[rank].rankDayChicken;
                    break;
                case 2:
                    num = dataDict[rank].rankDayKill;
                    break;
                case 3:
                    num = dataDict[rank].rankWeekChicken;
                    break;
                case 4:
                    num = dataDict[rank].rankWeekKill;
                    break;
            }
        }

        return num;
    }

    public void InitData()
    {
        dataDict.Clear();
        for (int i = 0; i < dataList.Count; ++i)
        {
            var data = dataList[i];
            // Add throws on a duplicate rank.
            dataDict.Add(data.rank, data);
        }
    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual (jsonString);
    }
    protected override object ConvertData(object obj)
    {
        Hashtable hashtable = obj as Hashtable;
        // rank is read from the JSON id column.
        RankAwardData data = new RankAwardData
        {
            rank = (int)hashtable["id"],
            rankDayKill = (int)hashtable["rankDayKill"],
            rankDayChicken = (int)hashtable["rankDayChicken"],
            rankWeekKill = (int)hashtable["rankWeekKill"],
            rankWeekChicken = (int)hashtable["rankWeekChicken"]
        };
        return data;
    }
}
