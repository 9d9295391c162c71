/// <summary>
/// A buff a hit leaves on a role, by id, for a time.
/// </summary>
public class BuffData
{
    public string id;
    public float time;
}
