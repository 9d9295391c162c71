/// <summary>
/// Named skill ids: BAZOOKA is 3005 and SHOTGUN is 3006.
/// </summary>
public enum SkillID
{
    BAZOOKA = 3005,
    SHOTGUN = 3006,
}
