/*
 * Builds a random nickname from rows of the nickname table filtered by sex. It joins a prefix, a
 * suffix and a postfix, taking the suffix and postfix index ranges from global config counts.
 */
using System.Collections.Generic;
using System.Linq;

[DataFromJson(typeof(NickNameDataList), jsonPath = "Assets/Data/Raw/nickname.json", assetPath = "Assets/Data/NickNameDataList.asset")]
[System.Serializable]
public class NickNameData
{
    public int id;
    public int    sex;
    public string prefixEn;
    public string suffixEn;
    public string postfixEn;
}
public class NickNameDataList : AssetData<NickNameData> {
	public NickNameDataList() : base()
	{
	}

    public string GetNickName()
    {
        // Range(0, 0) returns 0, so the rows with sex 0 are the ones used.
        int sex = UnityEngine.Random.Range(0, 0);
        List<NickNameData> nickDataBySex = GetNickDataListBySex(sex);

        List<NickNameData> temp = new List<NickNameData>();

        // The int Range upper bound is exclusive, so any entry of the list can be picked.
        int index1 = UnityEngine.Random.Range(0, nickDataBySex.Count);
        // These counts come from GlobalConfig but index the same filtered list as the prefix.
        int index2 = UnityEngine.Random.Range(0, (int)Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("player_name_suffixEn_count"));
        int index3 = UnityEngine.Random.Range(0, (int)Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("player_name_postfixEn_count"));

        // Each part comes from its own row. For example, indexes 2, 0 and 4 give row 2's prefixEn,
        // row 0's suffixEn and row 4's postfixEn.
        NickNameData result_prefixEn = nickDataBySex[index1];
        temp.Add(result_prefixEn);

        NickNameData result_suffixEn = nickDataBySex[index2];
        temp.Add(result_suffixEn);

        NickNameData result_postfixEn = nickDataBySex[index3];
        temp.Add(result_postfixEn);

        return string.Format("{0}{1}{2}", temp[0].prefixEn, temp[1].suffixEn, temp[2].postfixEn);
    }

    private List<NickNameData> GetNickDataListBySex(int sex)
    {
        // Returns a new list on each call, empty when no row has that sex.
        return dataList.FindAll((NickNameData data) => { return data.sex == sex; });
    }
}
