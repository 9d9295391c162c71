/*
 * Loads gold rewards per rank and indexes them by id through InitData. GetRankRrwardGold reads
 * that index and pays a default amount when the rank is missing.
 */
using System.Collections;
using System.Collections.Generic;

[DataFromJson(typeof(RankReawrdList), jsonPath = "Assets/Data/Raw/loot.json", assetPath = "Assets/Data/rankReward.asset")]
[System.Serializable]
public class RankRewardData
{
    public int id;
    public int rankMoneyCount;
}

public class RankReawrdList : AssetData<RankRewardData>
{
    public Dictionary<int, RankRewardData> rankRewardDict = new Dictionary<int, RankRewardData>();

    public RankReawrdList() : base()
    {

    }

    public void InitData()
    {
        rankRewardDict.Clear();
        for (int i = 0; i < dataList.Count; ++i)
        {
            var data = dataList[i];
            // Add throws on a repeated id.
            rankRewardDict.Add(data.id, data);
        }
    }

    public int GetRankRrwardGold(int rank)
    {
        if (rankRewardDict.ContainsKey(rank))
        {
            return rankRewardDict[rank].rankMoneyCount;
        }

        // Ranks without a row, including every rank before InitData runs, give 100 gold.
        return 100;
    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }

    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        RankRewardData data = new RankRewardData
        {
            id = (int)hashtable["id"],
            rankMoneyCount = (int)hashtable["rankMoneyCount"]
        };
        return data;
    }
}
