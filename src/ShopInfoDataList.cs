/*
 * Loads the shop table from JSON and keeps only each row's id. ConvertData unboxes that column
 * directly, so the decoder must yield a boxed int.
 */
using System.Collections;

[DataFromJson(typeof(ShopInfoDataList), jsonPath = "Assets/Data/Raw/shop.json", assetPath = "Assets/Data/ShopInfo.asset")]
[System.Serializable]
public class ShopInfoData
{
    public int id;
}

public class ShopInfoDataList : AssetData<ShopInfoData>
{
    public ShopInfoDataList() : base()
    {

    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }

    protected override object ConvertData(object go)
    {
        Hashtable hashtable = go as Hashtable;
        ShopInfoData data = new ShopInfoData
        {
            id = (int)hashtable["id"]
        };
        return data;
    }
}
