/// <summary>
/// Item kinds with fixed numbers: Skill is 1 and Armor is 2.
/// </summary>
public enum EnumItemType
{
    Skill = 1,
    Armor = 2,
}
