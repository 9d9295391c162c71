/*
 * Loads chest tiers from the table, turning each row's award string into a list of rewards.
 */
using System.Collections;
using System.Collections.Generic;

public class LivenessList : AssetData<LivenessData>
{
    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }

    protected override object ConvertData(object go)
    {
        Hashtable ht = go as Hashtable;
        LivenessData livenessData = new LivenessData();
        livenessData.id = (int)ht["id"];
        livenessData.activeValue = (int)ht["activeValue"];
        livenessData.awardList = SplitAwardData(ht["award"] as string);
        return livenessData;
    }

    /// <summary>
    /// Parses "item,amount" pairs separated by '|', so "a,100|b,20" yields a with 100, then b with
    /// 20. Order is kept, which matters because DayToDayPanel reads entry 0 as money and entry 1 as
    /// exp. A pair without a comma or with a non-numeric amount throws.
    /// </summary>
    List<AwardData> SplitAwardData(string strs)
    {
        List<AwardData> awardDataLt = new List<AwardData>();
        string[] strLt = strs.Split('|');
        foreach (string item in strLt)
        {
            AwardData tempData = new AwardData();
            string[] tempStr = item.Split(',');
            tempData.itemID = tempStr[0];
            tempData.amount = int.Parse(tempStr[1]);
            awardDataLt.Add(tempData);
        }
        return awardDataLt;
    }
}
