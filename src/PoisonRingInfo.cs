/*
 * Loads one row per poison ring stage with its timings, damage and radius. A stage is found by id
 * with a linear scan that returns null when the id is absent.
 */
using System.Collections;
[DataFromJson(typeof(PoisonRingInfoList), jsonPath = "Assets/Data/Raw/baneZone.json", assetPath = "Assets/Data/PoisonRingInfo.asset")]
[System.Serializable]
public class PoisonRingInfoData
{
	public int id;
	public  int  motionlessTime;
	public  int   mobileTime;
	public  int  hurtTime;
	public  int    hurtValue;
	public  int    radius;
}

public class PoisonRingInfoList : AssetData<PoisonRingInfoData>
{
	public PoisonRingInfoList() : base()
	{

	}

    public PoisonRingInfoData GetPoisonRingInfoById(int id)
    {
        // The first row with the id wins; with no dictionary, a miss scans every row.
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].id == id)
            {
                return dataList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Counts rows rather than reading the highest id: ids 1 to 5 give 5, but ids 2, 4 and 9 give
    /// 3.
    /// </summary>
    public int MaxRing
    {
        get
        {
            return dataList.Count;
        }
    }

	public override void ParseRawManual(string jsonString)
	{
		base.ParseRawManual(jsonString);
	}

	protected override object ConvertData(object go)
	{
		Hashtable hashtable = go as Hashtable;
        PoisonRingInfoData data = new PoisonRingInfoData
        {
            id = (int)hashtable["id"],
            motionlessTime = (int)hashtable["motionlessTime"],
            mobileTime = (int)hashtable["mobileTime"],
            hurtTime = (int)hashtable["hurtTime"],
            hurtValue = (int)hashtable["hurtValue"],
            radius = (int)hashtable["radius"]
        };
		return data;
	}
}
