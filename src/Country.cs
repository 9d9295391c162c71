/*
 * Loads country rows from JSON and resolves a Photon region for a player, either by country code
 * or by country name. Each lookup scans the rows in order and casts the matched row's continent
 * number to EnumPhotonRegion. When no row matches, the lookup falls back to Eu.
 */
using System.Collections;

[DataFromJson(typeof(CountryDataList), jsonPath = "Assets/Data/Raw/country.json", assetPath = "Assets/Data/Country.asset")]
[System.Serializable]
public class CountryData
{
    public int id;

    public string country;

    public string countryCode;

    public int continent;
}

public class CountryDataList : AssetData<CountryData>
{
    public EnumPhotonRegion GetPhotonRegionByCountryCode(string countryCode)
    {
        // Linear scan with an exact, case-sensitive comparison; the first matching row wins, so a
        // repeated code resolves to the earliest row.
        for (int i = 0; i < dataList.Count; i++)
        {
            if (dataList[i].countryCode == countryCode)
            {
                return (EnumPhotonRegion)dataList[i].continent;
            }
        }
        return EnumPhotonRegion.Eu;
    }

    public EnumPhotonRegion GetPhotonRegionByCcountry(string countryName)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            // Same first-match scan as the code lookup, compared against the country name instead.
            if (dataList[i].country == countryName)
            {
                return (EnumPhotonRegion)dataList[i].continent;
            }
        }
        return EnumPhotonRegion.Eu;
    }

    public override void ParseRawManual(string jsonString)
    {
        base.ParseRawManual(jsonString);
    }
    protected override object ConvertData(object go)
    {
        // The (int) casts unbox, so id and continent must arrive from the parsed JSON as boxed
        // ints.
        Hashtable hashtable = go as Hashtable;

        CountryData data = new CountryData
        {
            id = (int)hashtable["id"],
            country = hashtable["country"] as string,
            countryCode = hashtable["countryCode"] as string,
            continent = (int)hashtable["continent"]
        };


        return data;
    }
}
