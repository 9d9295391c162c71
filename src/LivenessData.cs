/*
 * One chest tier: its id, the activity value that unlocks it, and its rewards.
 */
using System.Collections.Generic;

[System.Serializable]
[DataFromJson(typeof(LivenessList), jsonPath = "Assets/Data/Raw/active_box.json", assetPath = "Assets/Data/active_box.asset")]
public class LivenessData
{
    public int id;
    public int activeValue;
    public List<AwardData> awardList;
}
