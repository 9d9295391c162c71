/// <summary>
/// One reward: an item id and its amount, serializable.
/// </summary>
[System.Serializable]
public class AwardData
{
    public string itemID;
    public int amount;
}
